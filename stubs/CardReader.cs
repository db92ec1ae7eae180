// Stand-in for the card reader library: its basic-data record type.
namespace MyNumCardRW
{
    internal struct _JPKIWrapper_BasicData { }
}

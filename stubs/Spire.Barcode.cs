// Stand-in for the namespace of Spire.Barcode (E-iceblue's barcode library), which NuGet here does not serve.
// The program names the namespace in its using lines and calls nothing in it.
namespace Spire.Barcode
{
}

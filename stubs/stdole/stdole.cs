// Stand-in for the OLE automation type library (stdole.dll), which neither Mono nor the
// reference pack ships: 006's interop files only import the namespace.
namespace stdole
{
}

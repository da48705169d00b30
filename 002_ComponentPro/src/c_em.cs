// The content interpreter (c_ij) names the path types of the library's PSL engine by these names:
// a figure is a _VTPath, its segments _VTPathSegments, a Bezier segment a _VTPathCurveSegment.
global using c_em = ComponentPro.PdfInspector._VTPath;
global using c_ek = ComponentPro.PdfInspector._VTPathSegment;
global using c_qn = ComponentPro.PdfInspector._VTPathCurveSegment;

// The CFF reader names the parts of a CFF font by these names; they are the classes of the
// library's CFF code (PdfInspector__7_2_40_234.Cff) and of its charstring code
// (ComponentPro.PdfInspector.Private.PostScript: parser, byte encodings, glyph, context), and
// that code names the reader's classes (CffFile c_br, CffIndex c_mm, CffReader c_mj, CffDict
// c_mn, CffCharset c_ml, ...).
global using c_un = PdfInspector__7_2_40_234.Cff.CffFontDict;
global using c_uo = PdfInspector__7_2_40_234.Cff.CffFontDictIndex;
global using c_ul = PdfInspector__7_2_40_234.Cff.CffStringIndex;
global using c_um = PdfInspector__7_2_40_234.Cff.CffSubrsIndex;
global using c_bv = PdfInspector__7_2_40_234.Cff.EncodingSupplements;
global using c_bx = PdfInspector__7_2_40_234.Cff.CffOperator;
global using c_pe = ComponentPro.PdfInspector.Private.PostScript.T1PostScriptArray;
global using CffArray = ComponentPro.PdfInspector.Private.PostScript.T1PostScriptArray;
global using c_n = c_tj;
// Converters of c_hk that stand in the build under their descriptive names. The pattern and
// shading converters (ArrayOrMapParsingConverter, ArrayOrMapObjectConverter) need the pattern and
// shading classes, which are not in the build: until then those values convert by the default.
global using c_vc = BytesToTextConverter;
global using c_xt = MapOrBytesObjectConverter;
global using c_xs = DefaultObjectConverter;
global using c_xu = DefaultObjectConverter;
global using c_xw = DefaultObjectConverter;
global using c_nv = ComponentPro.PdfInspector.Private.PostScript.T1CParser;
global using c_cd = ComponentPro.PdfInspector.Private.PostScript.T1COperator;
global using c_cc = ComponentPro.PdfInspector.Private.PostScript.T1Glyph;
global using c_ca = ComponentPro.PdfInspector.Private.PostScript.T1CharStringContext;
global using T1Outlines = c_o;
global using T1CDataBits = Nibble;
global using c_oh = ComponentPro.PdfInspector.Private.PostScript.T1PostScriptFont;
global using c_ci = ComponentPro.PdfInspector.Private.PostScript.T1CCipher;
global using CipherSegment = ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_cj;
global using c_eq = c_hb;
global using CffFile = c_br;
global using CffIndex = c_mm;
global using CffReader = c_mj;
global using CffDict = c_mn;
global using CffCharset = c_ml;
global using CffEncoding = c_bt;
global using CustomEncoding = c_mo;
global using CffCharStringsIndex = c_ui;
global using CffGlyph = ComponentPro.PdfInspector.Private.PostScript.T1Glyph;
global using CffOperands = c_dy;
global using CffMatrix = c_b;

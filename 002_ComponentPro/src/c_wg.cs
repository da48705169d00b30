/*
 * Declares a class that adds no members to c_sc and is tagged with c_hf under the type name
 * FontDescriptor; it only passes its context to the base.
 */
using c_7;
using c_c;
using ComponentPro.Collections;
using ComponentPro.Globalization;
using ComponentPro.IO;
using ComponentPro.IO.Decoders;
using ComponentPro.Pdf;
using ComponentPro.Pdf.Tools;
using ComponentPro.Pdf.Tools.Language;
using ComponentPro.Properties;
using ComponentPro.Resources;
using ComponentPro.Util.Logging;

[c_hf(TypeName = "FontDescriptor")]
internal class c_wg : c_sc
{
	public c_wg(c_ip context) : base(context)
	{
	}
}

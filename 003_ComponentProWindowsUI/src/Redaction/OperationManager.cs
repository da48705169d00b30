using System.Collections.Generic;

namespace ComponentPro.Windows.UI.Redaction.Operations
{
	// The operations of the redaction tools (IOperationTool): an operation (c_c) begins and ends,
	// a group (c_z) holds others, c_bc and c_ba are the two kinds a tool handles. Declared in this
	// namespace, they stand apart from the engine's own c_bc and c_c (ComponentPro.dll).
	internal abstract class c_c
	{
	}

	internal class c_z : c_c
	{
	}

	internal class c_bc : c_c
	{
	}

	internal class c_ba : c_c
	{
	}

	/// <summary>Keeps the operations done (eh).</summary>
	internal partial class OperationManager
	{
		private readonly List<c_c> eh = new List<c_c>();
	}
}

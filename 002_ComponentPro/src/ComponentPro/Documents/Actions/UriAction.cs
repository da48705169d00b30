using System;

namespace ComponentPro.Documents.Actions
{
	/// <summary>
	/// An action that opens a URI.
	/// </summary>
	public class UriAction : Action
	{
		private Uri uri;

		public Uri Uri
		{
			get { return uri; }
			internal set { uri = value; }
		}
	}
}

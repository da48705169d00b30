using System;

namespace ComponentPro.Documents
{
	/// <summary>
	/// The selected range of a document's text: from StartPosition up to EndPosition (either may
	/// come first in the text); empty when both are the same place.
	/// </summary>
	internal class TextSelection
	{
		private readonly TextDocument document;

		private TextPosition startPosition;

		private TextPosition endPosition;

		public TextSelection(TextDocument document)
		{
			this.document = document;
		}

		public event EventHandler SelectionChanged;

		public TextPosition StartPosition
		{
			get { return startPosition; }
		}

		public TextPosition EndPosition
		{
			get { return endPosition; }
		}

		public bool IsEmpty
		{
			get { return startPosition == null || endPosition == null || startPosition.Equals(endPosition); }
		}

		public void SetSelection(TextPosition start, TextPosition end)
		{
			startPosition = new TextPosition(start);
			endPosition = new TextPosition(end);
			OnSelectionChanged();
		}

		/// <summary>Starts a selection at the position (empty until its end is set).</summary>
		public void SetSelectionStart(TextPosition start)
		{
			SetSelection(start, start);
		}

		public void SetSelectionEnd(TextPosition end)
		{
			if (startPosition == null)
			{
				SetSelection(end, end);
				return;
			}
			endPosition = new TextPosition(end);
			OnSelectionChanged();
		}

		public void SelectAll()
		{
			TextPosition start = new TextPosition(document);
			TextPosition end = new TextPosition(document);
			end.MoveToEndOfDocument();
			SetSelection(start, end);
		}

		public void Clear()
		{
			startPosition = null;
			endPosition = null;
			OnSelectionChanged();
		}

		/// <summary>Whether the position lies inside the selection (its end excluded).</summary>
		public bool ContainsOffset(TextPosition position)
		{
			if (IsEmpty)
			{
				return false;
			}
			TextPosition first = startPosition < endPosition ? startPosition : endPosition;
			TextPosition last = startPosition < endPosition ? endPosition : startPosition;
			return first <= position && position < last;
		}

		/// <summary>The selected text, its lines separated by line breaks.</summary>
		public string GetSelectedText()
		{
			return IsEmpty ? string.Empty : TextDocument.GetTextBetween(startPosition, endPosition, Environment.NewLine);
		}

		/// <summary>Gets the selected text on a worker thread and hands it to the callback there.</summary>
		public void GetSelectedTextAsync(Action<string> callback)
		{
			System.Threading.ThreadPool.QueueUserWorkItem(state => callback(GetSelectedText()));
		}

		private void OnSelectionChanged()
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(this, EventArgs.Empty);
			}
		}
	}
}

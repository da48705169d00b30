/*
 * Supplies rows for a spelling-suggestions table. SpellCheckDataSource reports the row count from
 * its SuggestedWords list, and EBBSpellCheckTableDelegate builds or reuses a plain text cell for
 * each row and fills it from the list of the data source it was given last. Cell text therefore
 * matches the row count only while the delegate and the table refer to the same data source
 * instance.
 */
using System;
using System.Collections.Generic;
using AppKit;
using CoreGraphics;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Controls
{
    public class SpellCheckDataSource : NSTableViewSource
    {
        public List<string> SuggestedWords { get; set; } = new List<string>();

        public override nint GetRowCount(NSTableView tableView)
        {
            return SuggestedWords.Count;
        }

        public override void SetObjectValue(NSTableView tableView, NSObject theObject, NSTableColumn tableColumn, nint row)
        {
            base.SetObjectValue(tableView, theObject, tableColumn, row);
        }
    }

    public class EBBSpellCheckTableDelegate : NSTableViewDelegate
    {
        private const string CellIdentifier = "WordCell";
        private SpellCheckDataSource DataSource;

        public void UpdateDataSource(SpellCheckDataSource datasource)
        {
            DataSource = datasource;
        }

        public EBBSpellCheckTableDelegate(SpellCheckDataSource datasource)
        {
            DataSource = datasource;
        }
        public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row)
        {
            // MakeView returns a recycled cell with this identifier when one is free; otherwise a
            // new borderless, read-only field is created and tagged so that it can be recycled
            // later.
            NSTextField view = (NSTextField)tableView.MakeView(CellIdentifier, this);
            if (view == null)
            {
                // Create and configure a new row view
                view = new NSTextField();
                view.Identifier = CellIdentifier;
                view.BackgroundColor = NSColor.Clear;
                view.Bordered = false;
                view.Selectable = false;
                view.Editable = false;
            }
            // Only a column titled "Suggestions" gets text; in any other column a recycled cell
            // keeps whatever text it last showed.
            switch (tableColumn.Title)
            {
                case "Suggestions":
                    view.StringValue = DataSource.SuggestedWords[(int)row];
                    break;
                default:
                    break;
            }
            return view;
        }

        public override void DidClickTableColumn(NSTableView tableView, NSTableColumn tableColumn)
        {
            base.DidClickTableColumn(tableView, tableColumn);
        }
    }
}

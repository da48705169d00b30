using System;
using System.Collections;
using DorreLia.Utilities;

namespace DorreLia
{
    /// <summary>
    /// Keeps the line numbers of manual page breaks and shifts them as lines are added or removed,
    /// so page numbers can be worked out.
    /// </summary>
    public class MPageNumber
    {
        public MPageNumber()
        {
            dicLineBreaks = new ArrayList();

            pLastLine = 0;
            pLastPageBreakLine = 0;
            pLastTotalLines = 0;

            pLastKeyDelete = false;
        }

        /// <summary>
        /// This procedure adds a page break to the collection.
        /// </summary>
        /// <param name="lngCurrentLine">Position of the line where a new page break was inserted.</param>
        public void AddPageBreak(int lngCurrentLine)
        {
            string sMethodName = "Adding Page Break";
            try
            {
                int lngPageBreakLine = 0;

                pMinusWords++;

                // The break is stored one line above the line the caret is on. Example: caret at
                // 12 stores 11.
                lngPageBreakLine = lngCurrentLine - 1;

                dicLineBreaks.Add(lngPageBreakLine);

                if (lngCurrentLine > pLastPageBreakLine)
                {
                    pLastPageBreakLine = lngCurrentLine;
                }
            }
            catch (Exception e)
            {
                //catch error and log it.
                ErrorLog.RecordError(CLASS_NAME, sMethodName, e.Message, false);
            }
        }

        /// <summary>
        /// This is the mose important part for managing on key up event.  
        /// Depending on the amount of changed lines, this procedure will adjust the dictionary of line breaks appropriately.
        /// This procedure is vital because the dictionary of line breaks is the backbone for determining when a page breaks.
        /// </summary>
        /// <param name="lngCurrentLine">Current Line position.</param>
        /// <param name="lngTotalLines">The amount of the total lines in the richtextbox.</param>
        public void ManagePageBreaks(Int32 lngCurrentLine, Int32 lngTotalLines, Boolean pageBreakDelete)
        {
            string sMethodName = "ManagePageBreaks";
            try
            {
                if (pageBreakDelete)
                {
                    // Deleting a page break is treated as removing one line just above the caret,
                    // whatever the line count says.
                    lngLinesChanged = -1;
                    pLastTotalLines = lngTotalLines;
                    pLastLine = lngCurrentLine - 1;

                }
                else
                {
                    // The change is measured against the total from the previous call. The first
                    // call compares against 0, so every existing line counts as added.
                    lngLinesChanged = lngTotalLines - pLastTotalLines;
                    //update the Dictionary collection of total lines
                    pLastTotalLines = lngTotalLines;

                    //update variable with current line position
                    pLastLine = lngCurrentLine;
                }
                //if we added line
                if (lngLinesChanged > 0)
                {
                    //take away the lines that we added.
                    pLastLine -= lngLinesChanged;

                    // A nonzero UndoLine replaces the computed change point. It stays in force
                    // until it is reset from outside.
                    if (pUndoLine != 0)
                    {
                        pLastLine = pUndoLine;
                    }

                    //adjust line breaks
                    AdjustPageBreaks(pLastLine, lngLinesChanged, pageBreakDelete);


                }

                //if we removed line
                if (lngLinesChanged < 0)
                {

                    if (pLastKeyDelete)
                    {
                        if (!pageBreakDelete)
                        {
                            pLastLine--;
                        }
                    }

                    if (pUndoLine != 0)
                    {
                        pLastLine = pUndoLine;
                    }

                    //adjust line breaks
                    AdjustPageBreaks(pLastLine, lngLinesChanged, pageBreakDelete);
                }

            }
            catch (Exception e)
            {
                ErrorLog.RecordError(CLASS_NAME, sMethodName, e.Message, false);
            }

        }

        /// <summary>
        /// Breaks at or before the change point stay where they are. Breaks after it move by the
        /// change. Example: a break at 20 with a change of +3 after line 10 becomes 23. Breaks
        /// moved to or before the change point are dropped.
        /// </summary>
        private void AdjustPageBreaks(int ppLastLine, int plngLinesChanged, Boolean pageBreakDelete)
        {
            ArrayList colLineBreak = null;
            colLineBreak = new ArrayList();

            foreach(int l in dicLineBreaks)
            {
                //if page break is before the change do not adjust the lines
                if (l <= ppLastLine)
                {
                    //re-add the line number since the position did not change
                    colLineBreak.Add(l);
                }
                else
                {

                    //if the page break is inside of the line change, add new number
                    if (l + plngLinesChanged > ppLastLine)
                    {
                        // When a page break is deleted, the breaks after it keep their numbers and
                        // are not shifted.
                        if (!pageBreakDelete)
                        {
                             colLineBreak.Add(l + plngLinesChanged);
                        }
                        else
                        {
                            colLineBreak.Add(l);
                        }
                    }
                    else
                    {
                        //if page break is after then stuff after change, remove from list
                        if (pMinusWords > 0)
                        {
                            pMinusWords--;
                        }
                    }
                }
            }

            // The list is rebuilt in full, not edited in place.
            dicLineBreaks = colLineBreak;

        }

        /// <summary>
        /// Always returns 0; the results come back through the out parameters. A page holds 25
        /// lines unless a stored break starts a new one sooner.
        /// </summary>
        public int CalculatePageNumbers(int plngCurrentLine, int plngTotalLines, out int plngPageCount, out int plngPageNumber)
        {
            int lngLinesLeft = 0 ;
            int pTempMinWords = 0;
            int pMinWords = 0;
            plngPageNumber = 1;
            plngPageCount = 1;

            int j = 1;
            int pWords = 25;

            int pTempPageCount = 0;



            //if there are no page breaks.  Then the calculation is simpler.
            if (dicLineBreaks.Count == 0)
            {
                pTempMinWords = 0;

                if ((plngCurrentLine - pMinWords) <= pTempMinWords)
                {
                    plngPageNumber = 1;
                }
                if ((plngCurrentLine - pMinWords) > pTempMinWords)
                {
                    // Integer division runs before the double is added. Example: line 30 gives
                    // 29/25 = 1, then floor(1 + 0.9999999 + 1) = 2.
                    plngPageNumber = (int)Math.Floor((double)((plngCurrentLine - pMinWords - 1) / pWords + 0.9999999 + 1));
                }

                if ((plngTotalLines - pMinWords) <= pTempMinWords)
                {
                    plngPageCount = 1;
                }
                if ((plngTotalLines - pMinWords) > pTempMinWords)
                {
                    plngPageCount = (int)Math.Floor((double)((plngTotalLines - pMinWords - 1) / pWords + 0.9999999 + 1));
                }

            }

            //if there are page breaks in the document that will have to be calculated manually.
            else
            {
                plngPageNumber = 1;
                plngPageCount = 1;

                //iterate through entire document.
                for (j = 1; j <= plngTotalLines; j++)
                {
                    //if current line is a page break, then add one to page count
                    if (dicLineBreaks.Contains(j))
                    {
                        plngPageCount++;
                        lngLinesLeft = j;
                    }
                    else
                    {
                        //set the new page if it is the first line
                        if (j == pTempMinWords)
                        {
                            if (plngPageCount == 1)
                            {
                                plngPageCount = 2;
                                lngLinesLeft = j;
                            }
                        }
                        else
                        {
                            //if the count of lines (page range) is greater than the setting
                            //e.g. there are currently less than 25 lines in a page, then reset the page.
                            if ((j - lngLinesLeft) > pWords)
                            { 
                                plngPageCount++;
                                //rest the starting point for counting.
                                lngLinesLeft = j;
                            }
                        }

                    }

                    // The current line takes the page count as it stands after line j is counted.
                    if (plngCurrentLine == j)
                    {
                        plngPageNumber = plngPageCount;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// This function is to tell if a page break is being modified.  The RTB changes must be
        /// enabled when the Add Page line changes.  This happens in BaseForm Text Box Change
        /// This function also prevents that scenario.
        /// </summary>
        /// <param name="plngCurrentLine">Current line being viewed in the RTB.</param>
        /// <returns></returns>
        public Boolean IsEditingPageBreak(int plngCurrentLine)
        {
            string sMethodName = "Editing Page Breaks";
            try
            {
                //if the page break lies in the collection then return true.
                return dicLineBreaks.Contains(plngCurrentLine);

            }
            catch (Exception e)
            {
                //catch error and log it.
                ErrorLog.RecordError(CLASS_NAME, sMethodName, e.Message, false);
                return false;
            }
        }

        public int PageBreakCount
        {
            get
            {
                return dicLineBreaks.Count;
            }
        }

        public Boolean LastKeyDelete
        {
            get
            {
                return pLastKeyDelete;
            }
            set
            {
                pLastKeyDelete = value;
            }
        }

        public int UndoLine
        {
            get
            {
                return pUndoLine;
            }
            set
            {
                pUndoLine = value;
            }
        }

        private int pLastPageBreakLine;

        private int pLastTotalLines;
        private int pLastLine;
        private int lngLinesChanged;

        private ArrayList dicLineBreaks;
        private Boolean pLastKeyDelete;
        private int pUndoLine;

        private int pMinusWords;

        private string CLASS_NAME = "Page Numbering";
    }
}

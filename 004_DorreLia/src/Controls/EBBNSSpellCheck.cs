/*
 * Subclasses the AppKit spell checker so that spelling, correction, completion, panel and
 * document-tag calls pass through an override before reaching NSSpellChecker. Every override hands
 * its arguments to the base implementation and returns the base result unchanged, with one
 * exception: the CheckSpelling overload that takes a language replaces the requested language with
 * English. The subclass keeps no state of its own, so call order and document-tag bookkeeping are
 * left to the base checker.
 */
using System;
using AppKit;
using CoreGraphics;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Controls
{
    public class EBBNSSpellCheck : NSSpellChecker
    {
        /// <summary>
        /// The short overload forwards its arguments as they are, so the base checker chooses the
        /// language rather than English being forced as in the longer overload.
        /// </summary>
        public override NSRange CheckSpelling(string stringToCheck, nint startingOffset)
        {
            return base.CheckSpelling(stringToCheck, startingOffset);
        }

        public override NSRange CheckSpelling(string stringToCheck, nint startingOffset, string language, bool wrapFlag, nint documentTag, out nint wordCount)
        {
            // The language parameter is ignored and "en" is passed instead, so a caller asking for
            // any other language still gets an English check; wordCount is filled in by the base
            // call.
            NSRange range = base.CheckSpelling(stringToCheck, startingOffset, "en", wrapFlag, documentTag, out wordCount);
            return range;
        }

        /// <summary>
        /// Returns the base results, orthography and word count untouched; nothing here filters or
        /// reorders the NSTextCheckingResult array.
        /// </summary>
        public override NSTextCheckingResult[] CheckString(string stringToCheck, NSRange range, NSTextCheckingTypes checkingTypes, NSDictionary options, nint tag, out NSOrthography orthography, out nint wordCount)
        {
            NSTextCheckingResult[] results = base.CheckString(stringToCheck, range, checkingTypes, options, tag, out orthography, out wordCount);
            return results;
        }

        public override string[] GuessesForWordRange(NSRange range, string theString, string language, nint documentTag)
        {
            string[] results = base.GuessesForWordRange(range, theString, language, documentTag);
            return results;
        }

        public override void IgnoreWord(string wordToIgnore, nint documentTag)
        {
            base.IgnoreWord(wordToIgnore, documentTag);
        }

        public override string GetCorrection(NSRange forWordRange, string inString, string language, nint inSpellDocumentWithTag)
        {
            string results = base.GetCorrection(forWordRange, inString, language, inSpellDocumentWithTag);
            return results;
        }

        public override void UpdateSpellingPanelWithMisspelledWord(string word)
        {
            base.UpdateSpellingPanelWithMisspelledWord(word);
        }

        public override void UpdatePanels()
        {
            base.UpdatePanels();
        }

        public override string[] CompletionsForPartialWordRange(NSRange range, string theString, string language, nint documentTag)
        {
            string[] results = base.CompletionsForPartialWordRange(range, theString, language, documentTag);
            return results;
        }

        public override NSMenu MenuForResults(NSTextCheckingResult result, string checkedString, NSDictionary options, CGPoint location, NSView view)
        {
            NSMenu results = base.MenuForResults(result, checkedString, options, location, view);
            return results;
        }

        public override void RecordResponse(NSCorrectionResponse response, string toCorrection, string forWord, string language, nint inSpellDocumentWithTag)
        {
            base.RecordResponse(response, toCorrection, forWord, language, inSpellDocumentWithTag);
        }

        public override void SetWordFieldStringValue(string aString)
        {
            base.SetWordFieldStringValue(aString);
        }

        public override void WillChange(NSKeyValueChange changeKind, NSIndexSet indexes, NSString forKey)
        {
            base.WillChange(changeKind, indexes, forKey);
        }

        public override void CloseSpellDocument(nint documentTag)
        {
            base.CloseSpellDocument(documentTag);
        }



        /// <summary>
        /// Returns the base checker's request identifier and passes the completion handler straight
        /// through, so candidates arrive whenever the base checker delivers them.
        /// </summary>
        public override nint RequestCandidates(NSRange selectedRange, string stringToCheck, ulong checkingTypes, NSDictionary<NSString, NSObject> options, nint tag, Action<nint, NSTextCheckingResult[]> completionHandler)
        {
            nint results = base.RequestCandidates(selectedRange, stringToCheck, checkingTypes, options, tag, completionHandler);
            return results;
        }
    }
}

/*
 * Stand-in for Microsoft Word, which this program drives through COM (Microsoft.Office.Interop.Word).
 * Word is a host program that can't be had here, so this keeps only the types and members that
 * DataLogger.saveWord calls. The document keeps the text inserted into it and the pictures added;
 * SaveAs writes that text, then a line per picture, to the named file as plain text.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }
        _Document ActiveDocument { get; }
        void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    public interface _Document
    {
        bool Saved { get; set; }
        Application Application { get; }
        Range Range(ref object start, ref object end);
        void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAoceLetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks);
    }

    public class Application : _Application
    {
        private Documents documents;
        public Selection Selection;

        public Application()
        {
            documents = new Documents(this);
            Selection = new Selection(this);
        }

        public Documents Documents { get { return documents; } }
        public _Document ActiveDocument { get { return documents.Active; } }
        /// <summary>
        /// Does nothing in this stub, whereas Word's Quit closes the application.
        /// </summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument) { }
    }

    public class Documents
    {
        private Application application;
        internal Document Active;

        internal Documents(Application application) { this.application = application; }

        public _Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            Active = new Document(application);
            return Active;
        }
    }

    public class Document : _Document
    {
        private Application application;
        internal StringBuilder Text = new StringBuilder();
        internal List<string> Pictures = new List<string>();

        internal Document(Application application) { this.application = application; }

        public bool Saved { get; set; }
        public Application Application { get { return application; } }

        /// <summary>The document's whole text; InsertAfter appends to it.</summary>
        public Range Range(ref object start, ref object end) { return new Range(this); }

        /// <summary>
        /// Ignores fileFormat and the other options and writes plain text, unlike Word, which saves
        /// in the requested format.
        /// </summary>
        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAoceLetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
            StringBuilder text = new StringBuilder(Text.ToString().Replace("\r", "\n").Replace("\n\n", "\n"));
            foreach (string picture in Pictures)
                text.Append("\npicture: " + picture);
            File.WriteAllText((string)fileName, text.ToString() + "\n");
        }
    }

    public class Range
    {
        private Document document;
        internal Range(Document document) { this.document = document; }
        public void InsertAfter(string text) { document.Text.Append(text); }
    }

    public class Selection
    {
        public InlineShapes InlineShapes;
        internal Selection(Application application) { InlineShapes = new InlineShapes(application); }
    }

    public class InlineShapes
    {
        private Application application;
        internal InlineShapes(Application application) { this.application = application; }

        /// <summary>
        /// Ignores range and the link options and returns null, unlike Word, which returns the new
        /// InlineShape placed at the given range.
        /// </summary>
        public object AddPicture(string fileName, ref object linkToFile, ref object saveWithDocument, ref object range)
        {
            application.Documents.Active.Pictures.Add(fileName);
            return null;
        }
    }
}

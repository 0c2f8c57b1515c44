// Stands in for Aspose.Pdf.Text.TextAbsorber: extracts a document's text with PdfPig.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;

namespace Aspose.Pdf.Text
{
    public class TextAbsorber
    {
        public ExtractionOptions ExtractionOptions { get; } = new ExtractionOptions();
        public TextSearchOptions TextSearchOptions { get; } = new TextSearchOptions();
        public string Text { get; private set; } = "";

        public void Visit(Document document)
        {
            StringBuilder sb = new StringBuilder();
            document.ForEachPage(null, (page, i) =>
            {
                if (ExtractionOptions.FormattingMode == ExtractionOptions.TextFormattingMode.Pure)
                {
                    foreach (List<Word> line in Document.GetLines(page, Inside))
                        sb.AppendLine(Document.GetText(line));
                    return;
                }
                Letter prev = null;
                foreach (Letter c in page.Letters.Where(c => Inside(c.BoundingBox)))
                {
                    if (prev != null && Math.Abs(c.StartBaseLine.Y - prev.StartBaseLine.Y) > prev.PointSize / 2)
                        sb.AppendLine();
                    else if (prev != null && c.StartBaseLine.X - prev.EndBaseLine.X > prev.PointSize / 5 && c.Value != " " && prev.Value != " ")
                        sb.Append(' ');
                    sb.Append(c.Value);
                    prev = c;
                }
                if (prev != null) sb.AppendLine();
            });
            Text = sb.ToString();
        }

        bool Inside(PdfRectangle box)
        {
            Rectangle r = TextSearchOptions.Rectangle;
            return !TextSearchOptions.LimitedSearch || r == null || (box.Left >= r.LLX && box.Right <= r.URX && box.Bottom >= r.LLY && box.Top <= r.URY);
        }
    }

    public class ExtractionOptions
    {
        public enum TextFormattingMode { Pure, Raw }

        public TextFormattingMode FormattingMode { get; set; }
    }

    public class TextSearchOptions
    {
        public bool LimitedSearch { get; set; }
        public Rectangle Rectangle { get; set; }
    }
}

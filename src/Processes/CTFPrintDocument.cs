using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace SYMETRO.Processes
{
    /// <summary>
    /// Prints a text file on the default printer, in a fixed-width font, page after page.
    /// </summary>
    public class CTFPrintDocument
    {
        public enum PrintOrientationEnum
        {
            Portrait,
            Landscape
        }

        public string Filename { get; set; }

        public void PrintingDocument(PrintOrientationEnum orientation)
        {
            string[] lines = File.ReadAllLines(Filename);
            int next = 0;
            using (Font font = new Font(FontFamily.GenericMonospace, 8))
            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = Path.GetFileName(Filename);
                // Under Mono the print surface counts in points, not in the hundredths of an inch of the
                // page settings, and CUPS rotates every landscape page after the first: there a landscape
                // page is printed on a sheet as wide as the paper is long.
                bool mono = Type.GetType("Mono.Runtime") != null;
                PaperSize paper = document.DefaultPageSettings.PaperSize;
                if (mono && orientation == PrintOrientationEnum.Landscape)
                {
                    document.DefaultPageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
                }
                else
                {
                    document.DefaultPageSettings.Landscape = orientation == PrintOrientationEnum.Landscape;
                }
                document.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    if (mono)
                    {
                        e.Graphics.ResetTransform();
                        e.Graphics.ScaleTransform(0.72f, 0.72f);
                    }
                    float lineHeight = font.GetHeight(e.Graphics);
                    // A line wider than the page goes on over the next lines.
                    int fits = (int)(e.MarginBounds.Width * 100 / e.Graphics.MeasureString(new string('x', 100), font).Width);
                    float y = e.MarginBounds.Top;
                    while (next < lines.Length && y + lineHeight <= e.MarginBounds.Bottom)
                    {
                        string line = lines[next];
                        e.Graphics.DrawString(line.Substring(0, Math.Min(fits, line.Length)), font, Brushes.Black, e.MarginBounds.Left, y);
                        if (line.Length > fits)
                        {
                            lines[next] = line.Substring(fits);
                        }
                        else
                        {
                            next++;
                        }
                        y += lineHeight;
                    }
                    e.HasMorePages = next < lines.Length;
                };
                document.Print();
            }
        }
    }
}

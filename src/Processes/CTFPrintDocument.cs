using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;

namespace SYMETRO.Processes {
    /// <summary>
    /// Prints a text file on the default printer, in a fixed-width font, page after page.
    /// </summary>
    public class CTFPrintDocument {
        public enum PrintOrientationEnum {
            Portrait,
            Landscape
        }

        public string Filename { get; set; }

        public void PrintingDocument(PrintOrientationEnum orientation) {
            string[] lines = File.ReadAllLines(Filename);
            int next = 0;
            using (Font font = new Font(FontFamily.GenericMonospace, 8))
            using (PrintDocument document = new PrintDocument()) {
                document.DocumentName = Path.GetFileName(Filename);
                document.DefaultPageSettings.Landscape = orientation == PrintOrientationEnum.Landscape;
                document.PrintPage += delegate(object sender, PrintPageEventArgs e) {
                    float lineHeight = font.GetHeight(e.Graphics);
                    float y = e.MarginBounds.Top;
                    while (next < lines.Length && y + lineHeight <= e.MarginBounds.Bottom) {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += lineHeight;
                    }
                    e.HasMorePages = next < lines.Length;
                };
                document.Print();
            }
        }
    }
}

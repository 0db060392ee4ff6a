// Stand-in for the sharpPDF library (pdfDocument, pdfPage, predefinedFont), which is not served here: only the
// members that 001's ExportToPdfCommand and 005's About page call, handing the work to PDFsharp 6.2.4.
// Coordinates are sharpPDF's: points, origin at the bottom left of the page, y the top of the paragraph.
using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using sharpPDF.Enumerators;

namespace sharpPDF.Enumerators
{
	public enum predefinedFont
	{
		csHelvetica
	}
}

namespace sharpPDF
{
	public class pdfDocument
	{
		private readonly PdfDocument _document = new PdfDocument();
		private readonly List<pdfPage> _pages = new List<pdfPage>();

		static pdfDocument()
		{
			// Where no font of the asked family is found (Helvetica is no Windows font, Linux has none of them),
			// PDFsharp takes the font it ships with.
			if (GlobalFontSettings.FallbackFontResolver == null)
				GlobalFontSettings.FallbackFontResolver = new FailsafeFontResolver();
		}

		public pdfDocument(string title, string author)
		{
			_document.Info.Title = title;
			_document.Info.Author = author;
		}

		public pdfPage addPage(int height, int width)
		{
			var page = new pdfPage(height, width);
			_pages.Add(page);
			return page;
		}

		public void createPDF(string outputFile)
		{
			foreach (var page in _pages)
				page.Render(_document.AddPage());
			_document.Save(outputFile);
		}
	}

	public class pdfPage
	{
		private readonly int _height;
		private readonly int _width;
		private readonly List<Action<XGraphics>> _elements = new List<Action<XGraphics>>();

		internal pdfPage(int height, int width)
		{
			_height = height;
			_width = width;
		}

		/// <summary>
		/// Writes the text in Helvetica (Arial, its Windows twin; the one font the callers ask for) from (x, y) down, breaking lines at its line breaks and between words so that no line is
		/// wider than parWidth; what goes past the bottom of the page is cut, as in sharpPDF.
		/// </summary>
		public void addParagraph(string text, int x, int y, predefinedFont font, int fontSize, int parWidth)
		{
			_elements.Add(gfx =>
			{
				var xfont = new XFont("Arial", fontSize, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi));
				double lineHeight = xfont.GetHeight();
				double top = _height - y;
				foreach (var line in Wrap(gfx, xfont, text ?? string.Empty, parWidth))
				{
					gfx.DrawString(line, xfont, XBrushes.Black, new XRect(x, top, parWidth, lineHeight), XStringFormats.TopLeft);
					top += lineHeight;
				}
			});
		}

		internal void Render(PdfPage page)
		{
			page.Height = XUnit.FromPoint(_height);
			page.Width = XUnit.FromPoint(_width);
			using (var gfx = XGraphics.FromPdfPage(page))
				foreach (var element in _elements)
					element(gfx);
		}

		private static IEnumerable<string> Wrap(XGraphics gfx, XFont font, string text, double width)
		{
			// The font has no glyph for a tab (table cells of a plain-text report): it moves on like four spaces.
			foreach (var paragraph in text.Replace("\r\n", "\n").Replace("\t", "    ").Split('\n'))
			{
				string line = string.Empty;
				foreach (var word in paragraph.Split(' '))
				{
					string candidate = line.Length == 0 ? word : line + " " + word;
					if (line.Length != 0 && gfx.MeasureString(candidate, font).Width > width)
					{
						yield return line;
						candidate = word;
					}
					line = candidate;
				}
				yield return line;
			}
		}
	}
}

// Stand-in for the report renderer (another program's; not rebuilt): it reads plain text templates
// and lays out plain text pages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using SALDReport.ReportData;

namespace SALDReport
{
	/// <summary>
	/// Reads the templates and creates the report's pages from ReportData.
	/// </summary>
	public class ReportCreater
	{
		/// <summary>Raised when CreateReport has laid out the pages.</summary>
		public event EventHandler ReportCreated;

		private readonly DataForReport _reportData = new DataForReport();
		private readonly TemplateSheetCollection _allTemplate = new TemplateSheetCollection();
		private readonly List<List<string>> _pages = new List<List<string>>();
		private readonly PrintDocument _document = new PrintDocument();
		private string[] _header = new string[3];
		private string _footer;
		private int _pageIndex;

		public ReportCreater()
		{
			this._document.BeginPrint += new PrintEventHandler(this.document_BeginPrint);
			this._document.PrintPage += new PrintPageEventHandler(this.document_PrintPage);
		} // ReportCreater()

		public DataForReport ReportData
		{
			get { return this._reportData; }
		}

		/// <summary>All templates read by Setup, in name order.</summary>
		public TemplateSheetCollection AllTemplate
		{
			get { return this._allTemplate; }
		}

		/// <summary>The pages of the last report.</summary>
		public PrintDocument Document
		{
			get { return this._document; }
		}

		/// <summary>
		/// Reads each file &lt;reportBaseFolder&gt;/&lt;group&gt;/&lt;name&gt;.txt as one template:
		/// its lines are the names of the data items it prints.
		/// </summary>
		public void Setup(string reportBaseFolder, string temporaryFolder)
		{
			this._allTemplate.Clear();
			foreach (string folder in Directory.GetDirectories(reportBaseFolder))
			{
				TemplateSheetGroup group;
				if (!Enum.TryParse(Path.GetFileName(folder), out group))
				{
					continue;
				} // if
				foreach (string file in Directory.GetFiles(folder, "*.txt"))
				{
					List<string> items = new List<string>();
					foreach (string line in File.ReadAllLines(file))
					{
						if (line.Trim().Length != 0)
						{
							items.Add(line.Trim());
						} // if
					} // foreach
					this._allTemplate.Add(new TemplateSheet(Path.GetFileNameWithoutExtension(file), group, items));
				} // foreach
			} // foreach
			this._allTemplate.Sort((a, b) => string.CompareOrdinal(a.ToString(), b.ToString()));
		} // Setup

		/// <summary>
		/// Lays out the pages of the templates, in their order, then raises ReportCreated.
		/// </summary>
		public void CreateReport(TemplateSheetCollection templates)
		{
			ITitleData title = this._reportData.TitleData;
			this._header = new string[] { title.HeaderLeftText, title.HeaderMiddleText, title.HeaderRightText };
			this._footer = title.FooterText;
			this._pages.Clear();
			foreach (TemplateSheet sheet in templates)
			{
				switch (sheet.GroupName)
				{
					case TemplateSheetGroup.Single:
						foreach (MeasResultData data in this._reportData)
						{
							this.AddPage(sheet, data);
						} // foreach
						break;
					case TemplateSheetGroup.Multi:
						this.AddPage(sheet, this._reportData.OverlapData);
						break;
					case TemplateSheetGroup.Statistics:
						this.AddPage(sheet, this._reportData.StatisticsData);
						break;
					case TemplateSheetGroup.Timeline:
						this.AddPage(sheet, this._reportData.TimelineData);
						break;
					case TemplateSheetGroup.TD:
						this.AddPage(sheet, this._reportData.ThreeDData);
						this.AddPage(sheet, this._reportData.DiagData);
						break;
				} // switch
			} // foreach

			if (this.ReportCreated != null)
			{
				this.ReportCreated(this, EventArgs.Empty);
			} // if
		} // CreateReport

		/// <summary>
		/// One page: the template's name, then "Item: value" for each item that the data has.
		/// </summary>
		private void AddPage(TemplateSheet sheet, object data)
		{
			if (data == null)
			{
				return;
			} // if
			List<string> lines = new List<string>();
			lines.Add(sheet.ToString());
			foreach (string item in sheet.Items)
			{
				PropertyInfo property = data.GetType().GetProperty(item);
				object value = (property != null) ? property.GetValue(data, null) : null;
				if (value != null)
				{
					lines.Add(item + ": " + value);
				} // if
			} // foreach
			this._pages.Add(lines);
		} // AddPage

		private void document_BeginPrint(object sender, PrintEventArgs e)
		{
			this._pageIndex = 0;
		} // document_BeginPrint

		private void document_PrintPage(object sender, PrintPageEventArgs e)
		{
			if (this._pageIndex < this._pages.Count)
			{
				// Mono's print surface places text in points whatever the page unit, so a printer's page
				// is drawn in points (the margins are in hundredths of an inch).
				float scale = 1f;
				if (!this._document.PrintController.IsPreview)
				{
					e.Graphics.PageUnit = GraphicsUnit.Point;
					scale = 0.72f;
				} // if
				Rectangle margin = e.MarginBounds;
				RectangleF bounds = new RectangleF(margin.X * scale, margin.Y * scale, margin.Width * scale, margin.Height * scale);
				using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
				using (StringFormat format = new StringFormat())
				{
					float lineHeight = font.GetHeight(e.Graphics) * 1.5f;
					// Header: left, middle and right on the top line
					for (int i = 0; i < this._header.Length; ++i)
					{
						format.Alignment = (StringAlignment)i;
						e.Graphics.DrawString(this._header[i], font, Brushes.Black, new RectangleF(bounds.Left, bounds.Top, bounds.Width, lineHeight), format);
					} // for
					float y = bounds.Top + lineHeight * 2;
					foreach (string line in this._pages[this._pageIndex])
					{
						e.Graphics.DrawString(line, font, Brushes.Black, bounds.Left, y);
						y += lineHeight;
					} // foreach
					e.Graphics.DrawString(this._footer, font, Brushes.Black, bounds.Left, bounds.Bottom - lineHeight);
				} // using
			} // if
			++this._pageIndex;
			e.HasMorePages = (this._pageIndex < this._pages.Count);
		} // document_PrintPage
	} // class ReportCreater
} // namespace SALDReport

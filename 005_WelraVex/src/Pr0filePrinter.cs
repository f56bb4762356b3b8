/*
 * Prints or previews a loaded profile through a PrintDocument, in landscape with margins of 50,
 * 50, 40 and 40. SetProfileData fills the ProfileHelper, and Print and PrintPreview run only when
 * that helper reports itself valid. OnPrintPage draws each page as a centered title with two
 * sub-lines, then the GridPage grid below them, and sets HasMorePages from the grid. BeginPrint
 * resets the page number and the grid state, so every print or preview pass starts again from page
 * 1.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;

using SaiFile;
using SaiNode.Schema.SD;

namespace WelraVex
{
	public sealed class Pr0filePrinter : IDisposable
	{
		private PrintDocument m_document = new PrintDocument();
		private PrinterSettings m_settings = new PrinterSettings();
		/// <summary>
		/// Left, right, top and bottom, in hundredths of an inch.
		/// </summary>
		private Margins m_margin = new Margins(50, 50, 40, 40);
		/// <summary>
		/// One-based page number shown in each page header, advanced after each page is drawn.
		/// </summary>
		private int m_pagenumber = 1;
		private bool m_gridmode = true;
		private ProfileArtist m_artist = new ProfileArtist();
		private ProfileHelper m_profilehelper = new ProfileHelper();
		private GridPage m_gridpage = new GridPage();

		public Pr0filePrinter()
		{
			m_document.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
			// BeginPrint fires at the start of every print or preview pass, so paging restarts
			// even when a preview renders again.
			m_document.BeginPrint += delegate { ResetDocument(); };
			m_document.DefaultPageSettings.Margins = m_margin;
			m_settings.DefaultPageSettings.Margins = m_margin;
			m_settings.DefaultPageSettings.Landscape = true;
			m_document.DefaultPageSettings.Landscape = true;
		}

		public ProfileArtist Artist { get { return m_artist; } }
		public bool GridMode { get { return m_gridmode; } set { m_gridmode = value; m_gridmode = true; } }

		/// <summary>
		/// Returns false when the file cannot be opened or has no root node.
		/// </summary>
		public bool SetProfileData(string filename, Guid balias)
		{
			Pr0file p0f = new Pr0file();
			if (p0f.Open(filename))
			{
				if (p0f.Root != null)
				{
					return SetProfileData(p0f.Root, balias);
				}
			}
			return false;
		}

		/// <summary>
		/// The document name is the artist's DocumentName followed by the profile name. The result
		/// is the helper's IsValid, which gates Print and PrintPreview.
		/// </summary>
		public bool SetProfileData(SaiNode.Base root, System.Guid balias)
		{
			if (root != null)
			{
				// retrieve the joystick data
				if (m_profilehelper.SetData(root, balias))
				{
					m_document.DocumentName = m_artist.DocumentName + m_profilehelper.ProfileName;
					m_document.PrinterSettings = m_settings;
					return m_profilehelper.IsValid;
				}
			}
			return false;
		}

		/// <summary>
		/// Allows whole-document printing only. On OK, the chosen settings replace both the stored
		/// settings and the document's page settings, and the margins are taken from them.
		/// </summary>
		public bool PrinterSettings(System.Windows.Forms.Control parent)
		{
			System.Windows.Forms.PrintDialog dlg = new System.Windows.Forms.PrintDialog();
			dlg.AllowCurrentPage = false;
			dlg.AllowPrintToFile = false;
			dlg.AllowSelection = false;
			dlg.AllowSomePages = false;
			dlg.PrintToFile = false;
			dlg.ShowHelp = true;
			dlg.ShowNetwork = true;
			if (dlg.ShowDialog(parent) == System.Windows.Forms.DialogResult.OK)
			{
				m_settings = dlg.PrinterSettings;
				m_document.PrinterSettings = m_settings;
				m_document.DefaultPageSettings = m_settings.DefaultPageSettings;
				m_margin = m_document.DefaultPageSettings.Margins;
				return true;
			}
			return false;
		}

		public bool PrintPreview(System.Windows.Forms.Control parent)
		{
			if (m_profilehelper.IsValid)
			{
				ResetDocument();

				using (System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog())
				{
					dlg.Document = m_document;
					dlg.ShowDialog(parent);
				}

				return true;
			}
			return false;
		}

		public bool Print(System.Windows.Forms.Control parent)
		{
			if (m_profilehelper.IsValid)
			{
				ResetDocument();

				m_document.Print();

				return true;
			}
			return false;
		}

		private void ResetDocument()
		{
			m_pagenumber = 1;
			m_gridpage.ResetDocument();
		}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			// MarginBounds is measured from the paper edge, while a real printer's Graphics origin
			// sits at the hard margin, so the rectangle is shifted back by that margin; preview
			// draws from the paper edge and needs no shift.
			RectangleF pagerect = e.MarginBounds;
			if (!m_document.PrintController.IsPreview)
				pagerect.Offset(-e.PageSettings.HardMarginX, -e.PageSettings.HardMarginY);

			// The returned header height moves the grid's area down below the header.
			int accumheight = DrawPageHeader(e.Graphics, pagerect, m_profilehelper.DeviceName, m_profilehelper.ProfileName, Artist.PageNumberString + PageNumber.ToString(CultureInfo.CurrentCulture));

			if (GridMode)
			{
				e.HasMorePages = DrawGridPage(e.Graphics, pagerect, accumheight);
			}
			else
			{
			}

			m_pagenumber++;
		}

		internal int PageNumber { get { return m_pagenumber; } }

		/// <summary>
		/// Centers the title at the top, with sub1 at the left and sub2 at the right on the line
		/// beneath it. The result is the title height plus sub2's height, truncated to an int.
		/// </summary>
		private int DrawPageHeader(System.Drawing.Graphics g, System.Drawing.RectangleF pagerect, string title, string sub1, string sub2)
		{
			System.Drawing.SizeF size = g.MeasureString(title, m_artist.DeviceNameFont);
			System.Drawing.RectangleF rect = new System.Drawing.RectangleF(pagerect.Left + (pagerect.Width - size.Width) / 2, pagerect.Top, size.Width, size.Height);
			g.DrawString(title, m_artist.DeviceNameFont, m_artist.DeviceNameBrush, rect);
			float top = rect.Bottom;
			float width = rect.Height;

			size = g.MeasureString(sub1, m_artist.ProfilePageFont);
			rect = new System.Drawing.RectangleF(pagerect.Left, top, size.Width, size.Height);
			g.DrawString(sub1, m_artist.ProfilePageFont, m_artist.ProfilePageBrush, rect);

			size = g.MeasureString(sub2, m_artist.ProfilePageFont);
			rect = new System.Drawing.RectangleF(pagerect.Right - size.Width, top, size.Width, size.Height);
			g.DrawString(sub2, m_artist.ProfilePageFont, m_artist.ProfilePageBrush, rect);

			return (int)(width + rect.Height);
		}

		private bool DrawGridPage(System.Drawing.Graphics g, System.Drawing.RectangleF pagerect, int height)
		{
			// The grid gets the page rectangle with the header height removed from the top.
			System.Drawing.RectangleF cliprect = new System.Drawing.RectangleF(pagerect.Left, pagerect.Top + height, pagerect.Width, pagerect.Height - height);
			return m_gridpage.DrawPage(g, m_artist, m_profilehelper, cliprect);
		}

		#region IDisposable Support

		/// <summary>
		/// Releases the print document and the artist.
		/// </summary>
		public void Dispose()
		{
			if (m_document != null)
				m_document.Dispose();
			if (m_artist != null)
				m_artist.Dispose();
		}
		#endregion
	}
}

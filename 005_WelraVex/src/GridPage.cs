/*
 * Lays out a profile as a printed grid, with one column per shift and one row per control, split
 * over as many pages as needed. DrawPage measures every cell once, on the first page of a run, and
 * stores column widths per shift Guid and row heights per control Hid. Each later call draws the
 * next page from the saved start shift and start control. Pages advance across the shifts first,
 * then down to the next band of rows. ResetDocument must run before each new print run so the grid
 * is measured again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelraVex
{
	/// <summary>
	/// Holds the measured layout and the paging position between the DrawPage calls of one print
	/// run.
	/// </summary>
	class GridPage
	{
		/// <summary>
		/// Tallest shift header over all shifts, shared by every column so the headers line up.
		/// </summary>
		private float m_headerheight;
		/// <summary>
		/// Index of the first shift column on the next page; it goes back to 0 when a row band is
		/// finished.
		/// </summary>
		private int m_startshift;
		/// <summary>
		/// First control row of the current row band.
		/// </summary>
		private int m_startcontrol;
		/// <summary>
		/// Where the current band was cut, held here until every shift of the band has been drawn.
		/// </summary>
		private int m_nextstartcontrol;
		private bool m_firsttime = true;
		/// <summary>
		/// Column width per shift: the widest of its header and all its cells, clamped to the clip
		/// width.
		/// </summary>
		private Dictionary<Guid, float> m_widths = new Dictionary<Guid, float>();
		/// <summary>
		/// Row height per control, the tallest over all shifts, so a row band cuts off at the same
		/// control in every column.
		/// </summary>
		private Dictionary<uint, float> m_heights = new Dictionary<uint, float>();

		internal GridPage()
		{
		}

		/// <summary>
		/// Clears the layout and the paging, so the next DrawPage measures again and starts at
		/// shift 0, control 0.
		/// </summary>
		internal void ResetDocument()
		{
			m_firsttime = true;
			m_widths.Clear();
			m_heights.Clear();
			m_headerheight = 0;
			m_startshift = 0;
			m_startcontrol = 0;
			m_nextstartcontrol = 0;
		}
		internal bool DrawPage(Graphics g, ProfileArtist artist, ProfileHelper helper, RectangleF pagerect)
		{
			bool morepages = false;

			// Measuring happens once per run, with the first page's Graphics; later pages reuse
			// the stored sizes.
			if (m_firsttime)
			{
				m_firsttime = false;
				CalculateGrid(g, artist, helper);
			}

			morepages = DrawGrid(g, artist, helper, pagerect);

			return morepages;
		}

		private void CalculateGrid(Graphics g, ProfileArtist artist, ProfileHelper helper)
		{
			// Every size is clamped to one less than these bounds, so no single header or cell is
			// larger than the visible area.
			RectangleF clientrect = g.VisibleClipBounds;

			m_widths.Clear();
			m_heights.Clear();
			for (int shiftindex = 0; shiftindex < helper.NumberOfShifts; shiftindex++)
			{
				SaiNode.Schema.SD.Shift shift = helper.Shift(shiftindex);

				// The header width has to be stored before this shift's controls are measured,
				// because CalculateControlSize reads m_widths[shift.Guid] and the key would not
				// exist otherwise.
				CalculateShiftSize(g, shift, artist, helper, clientrect);

				for (int controlindex = 0; controlindex < helper.NumberOfControls; controlindex++)
				{
					SaiNode.Schema.SD.NodeControl ctrl = helper.Control(controlindex);

					CalculateControlSize(g, ctrl, artist, helper, shift, clientrect);
				}
			}
		}

		private void CalculateShiftSize(Graphics g, SaiNode.Schema.SD.Shift shift, ProfileArtist artist, ProfileHelper helper, RectangleF clientrect)
		{
			string shiftcmd = helper.GetShiftCommandName(shift);
			string fn = ProfileHelper.GetFallbackName(shift);
			SizeF bigsize = artist.MeasureShiftHeader(g, shift.Name, shiftcmd, fn);
			// workaround for a very long profile sub-page and empty document
			m_headerheight = Math.Min(Math.Max(m_headerheight, bigsize.Height), clientrect.Height - 1);
			// the shift header column sizes are limited to cliprect.Width
			m_widths[shift.Guid] = Math.Min(bigsize.Width, clientrect.Width - 1);
		}
		private void CalculateControlSize(Graphics g, SaiNode.Schema.SD.NodeControl ctrl, ProfileArtist artist, ProfileHelper helper, SaiNode.Schema.SD.Shift shift, RectangleF clientrect)
		{
			SizeF bigsize = new SizeF();

			// Shift buttons are measured by name only, and the shift's assignment is not looked up
			// for them.
			if (helper.IsShiftButton(ctrl.Hid))
			{
				bigsize = artist.MeasureControlShiftButton(g, ctrl.Name);
			}
			else
			{
				SaiNode.Schema.SD.NodeControl assign = helper.GetAssignment(shift, ctrl.Hid);
				if (assign == null)
				{
					// unassigned control
					SizeF cs = g.MeasureString(ctrl.Name, artist.ControlNameFont);
					bigsize = new SizeF(cs.Width + (artist.ControlPadding.Horizontal), cs.Height + (artist.ControlPadding.Vertical));
				}
				else
				{
					SaiNode.Schema.SD.ControlAxis ctrlaxis = assign as SaiNode.Schema.SD.ControlAxis;
					SaiNode.Schema.SD.ControlButton ctrlbtn = assign as SaiNode.Schema.SD.ControlButton;
					SaiNode.Schema.SD.ControlHat ctrlhat = assign as SaiNode.Schema.SD.ControlHat;
					if (ctrlaxis != null)
					{
						bigsize = artist.MeasureControlAxis(g, ctrl.Name, ctrlaxis, helper);
					}
					else if (ctrlbtn != null)
					{
						bool bscmd;
						// A band-table button is measured with its command appended, as in "B =
						// C", which is the same text DrawControlAssignment draws.
						bigsize = artist.MeasureControlButton(g, GetButtonString(ctrl.Name, ctrlbtn, helper, out bscmd));
					}
					else if (ctrlhat != null)
					{
						bool viewisfour = false;
						// The hat test is made on the control itself, not on its assignment; a
						// control that is not a hat leaves viewisfour false.
						SaiNode.Schema.SD.ControlHat hat = ctrl as SaiNode.Schema.SD.ControlHat;
						if (hat != null)
							viewisfour = (hat.Way == 9) || (hat.Way == 8);
						bigsize = artist.MeasureControlHat(g, ctrl.Name, viewisfour, ctrlhat, helper);
					}
				}
			}
			// the rows must all fit on a screen, first one counts
			if (m_heights.TryGetValue(ctrl.Hid, out float oldheight))
				m_heights[ctrl.Hid] = Math.Min(Math.Max(bigsize.Height, oldheight), clientrect.Height - 1);
			else
				m_heights[ctrl.Hid] = Math.Min(bigsize.Height, clientrect.Height - 1);

			// the control column sizes are not limited
			float width = Math.Max(m_widths[shift.Guid], bigsize.Width);
			// but the larger must be limited to cliprect
			width = Math.Min(width, clientrect.Width - 1);
			// Example: with a header of 120, cells of 90 and 150 and a clip width of 800, the
			// column becomes 150; a cell of 900 on the same clip gives 799.
			m_widths[shift.Guid] = width;
		}
		
		/// <summary>
		/// Draws one page and returns whether another page is needed. The first pass finds how many
		/// columns fit, so the drawn block can be centered; the second pass draws those columns.
		/// </summary>
		private bool DrawGrid(Graphics g, ProfileArtist artist, ProfileHelper helper, RectangleF pagerect)
		{
			bool morepages = false;

			// how many shifts fit horizontally
			float accumwidth = 0;
			// Starting at m_startshift, adds up column widths until the next one would overflow
			// the page width; a zero total means even the first shift is too wide, which raises
			// the exception below.
			for (int shiftindex = m_startshift; shiftindex < helper.NumberOfShifts; shiftindex++)
			{
				SaiNode.Schema.SD.Shift shift = helper.Shift(shiftindex);
				float shiftw = m_widths[shift.Guid];
				if (accumwidth + shiftw > pagerect.Width)
				{
					// start here the next page
					break;
				}
				accumwidth += shiftw;
			}
			// the margin, which is smallest on the page, should be big enough
			if (accumwidth == 0)
			{
				// worked around this earlier
				throw new PageWontFitException();
			}
			// one shift must always fit
			float left = pagerect.Left + (pagerect.Width - accumwidth) / 2;
			// Because centering uses the width that fits, this pass stops at the same shift the
			// first pass did. Example: widths 300, 300 and 300 on a page 700 wide give accumwidth
			// 600 and a left margin of 50; shifts 0 and 1 are drawn, shift 2 would end at 950,
			// past 700, so m_startshift becomes 2 and the next page draws it alone.
			for (int shiftindex = m_startshift; shiftindex < helper.NumberOfShifts; shiftindex++)
			{
				SaiNode.Schema.SD.Shift shift = helper.Shift(shiftindex);

				float shiftw = m_widths[shift.Guid];
				if (left + shiftw > pagerect.Right)
				{
					// start here the next page
					m_startshift = shiftindex;
					// Returning here leaves m_startcontrol unchanged, so the next page continues
					// the same row band with the remaining shifts.
					return true;
				}

				RectangleF shiftrect = new RectangleF(left, pagerect.Top, shiftw, m_headerheight);
				DrawShiftHeader(g, shiftrect, shift, helper, artist);

				// the header takes one line
				float top = pagerect.Top + m_headerheight + 1;
				// how many controls fit vertically
				for (int controlindex = m_startcontrol; controlindex < helper.NumberOfControls; controlindex++)
				{
					SaiNode.Schema.SD.NodeControl ctrl = helper.Control(controlindex);

					float ctrlh = m_heights[ctrl.Hid];
					// Row heights are shared across shifts, so every column of the band stops at
					// the same control index.
					if (top + ctrlh > pagerect.Bottom)
					{
						// the first row on a page must fit, as the first shift must
						if (controlindex == m_startcontrol)
							throw new PageWontFitException();
						// start here the next page
						m_nextstartcontrol = controlindex;
						morepages = true;
						break;
					}
					RectangleF ctrlrect = new RectangleF(left, top, shiftw, ctrlh);
					DrawControlAssignment(g, ctrlrect, ctrl, shift, helper, artist);
					top += ctrlh;
				}

				// shifts do not wrap vertically
				left += shiftw;
			}
			// Once all shifts of a band are drawn, a cut band moves the paging down: back to the
			// first shift, starting at the first row not yet drawn.
			if (morepages)
			{
				m_startshift = 0;
				m_startcontrol = m_nextstartcontrol;
			}
			return morepages;
		}

		private static void DrawShiftHeader(Graphics g, RectangleF rect, SaiNode.Schema.SD.Shift shift, ProfileHelper helper, ProfileArtist artist)
		{
			string shiftcmd = helper.GetShiftCommandName(shift);
			string fn = ProfileHelper.GetFallbackName(shift);
			artist.DrawShiftHeader(g, rect, shift.Name, shiftcmd, fn);
		}

		/// <summary>
		/// Each cell is outlined with DividerPen. A shift button draws its name only, an unassigned
		/// control draws its name with the unassigned brush, and an assigned control is drawn by
		/// its axis, button or hat type.
		/// </summary>
		private static void DrawControlAssignment(Graphics g, RectangleF rect, SaiNode.Schema.SD.NodeControl control, SaiNode.Schema.SD.Shift shift, ProfileHelper helper, ProfileArtist artist)
		{
			if (helper.IsShiftButton(control.Hid))
			{
				artist.DrawControlShiftButton(g, rect, control.Name);
				g.DrawRectangle(artist.DividerPen, rect.Left, rect.Top, rect.Width, rect.Height);
				return;
			}

			// col divider line
			g.DrawRectangle(artist.DividerPen, rect.Left, rect.Top, rect.Width, rect.Height);

			SaiNode.Schema.SD.NodeControl assign = helper.GetAssignment(shift, control.Hid);
			if (assign == null)
			{
				// unassigned control
				g.DrawString(control.Name, artist.ControlNameFont, artist.ControlNameUnassignedBrush, rect);
				return;
			}

			SaiNode.Schema.SD.ControlAxis ctrlaxis = assign as SaiNode.Schema.SD.ControlAxis;
			SaiNode.Schema.SD.ControlButton ctrlbtn = assign as SaiNode.Schema.SD.ControlButton;
			SaiNode.Schema.SD.ControlHat ctrlhat = assign as SaiNode.Schema.SD.ControlHat;
			if (ctrlaxis != null)
			{
				// An axis counts as assigned unless its role type is CC_System.
				bool isassigned = ctrlaxis.RoleType != SaiNode.Schema.SD.PersistRole.EnumRoleType.CC_System;

				artist.DrawControlAxis(isassigned, g, rect, control.Name, ctrlaxis, helper);
			}
			else if (ctrlbtn != null)
			{
				bool isassigned = ctrlbtn.RoleType != SaiNode.Schema.SD.PersistRole.EnumRoleType.CC_System;
				// The out value replaces the role-type test, so a button is shown as assigned only
				// when its band table names a non-empty command.
				string bstr = GetButtonString(control.Name, ctrlbtn, helper, out isassigned);

				artist.DrawControlButton(isassigned, g, rect, bstr);
			}
			else if (ctrlhat != null)
			{
				bool isassigned = ctrlhat.RoleType != SaiNode.Schema.SD.PersistRole.EnumRoleType.CC_System;
				bool viewisfour = false;
				SaiNode.Schema.SD.ControlHat hat = control as SaiNode.Schema.SD.ControlHat;
				if (hat != null)
					viewisfour = (hat.Way == 9) || (hat.Way == 8);
				artist.DrawControlHat(isassigned, g, rect, control.Name, viewisfour, ctrlhat, helper);
			}
		}
		/// <summary>
		/// Builds the text of a button cell. Only a BandTable button gets " = " followed by the
		/// name of band 1's command. A null band leaves the command empty, giving "B = " with
		/// isassigned false. Any other role type returns the bare name, also with isassigned false.
		/// </summary>
		private static string GetButtonString(string btnname, SaiNode.Schema.SD.ControlButton btn, ProfileHelper helper, out bool isassigned)
		{
			isassigned = false;
			if (btn.RoleType == SaiNode.Schema.SD.PersistRole.EnumRoleType.BandTable)
			{
				string cmdname = string.Empty;
				SaiNode.Schema.SD.Band b = ProfileHelper.GetBand(btn, 1);
				if (b != null)
				{
					cmdname = helper.GetCommandName(b.Command);
					isassigned = !(string.IsNullOrEmpty(cmdname));
				}
				return btnname + " = " + cmdname;
			}

			return btnname;
		}
	}

	/// <summary>
	/// Thrown during layout when not even one shift column, or the first row of a page, fits in the
	/// page area.
	/// </summary>
	public class PageWontFitException : System.Exception
	{
		public PageWontFitException() { }
		public PageWontFitException(string str) : base(str) { }
		public PageWontFitException(string str, System.Exception inner) : base(str, inner) { }
		protected PageWontFitException(
		   System.Runtime.Serialization.SerializationInfo info,
		   System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt) { }
	}
}

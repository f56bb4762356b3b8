/*
 * Measures and draws the parts of a printed controller profile page with GDI+: shift headers,
 * axis, button, hat and shift-button controls. Most elements have a Measure method that returns
 * the size they need, padding included, and a matching Draw method that paints into a rectangle
 * the caller supplies. A caller measures first, lays out rectangles, then draws. Both halves share
 * the fonts, brushes, pens, paddings and one StringFormat held in fields and exposed through
 * properties. Measure and Draw walk the same child nodes of an axis or hat in the same order, so
 * measured heights follow the lines that are drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using Zalvazo;
using SaiNode.Schema;
using SaiNode.Schema.SD;
using System.Windows.Forms;

namespace WelraVex
{
      /// <summary>
	  /// Utilities to print a Decoded SD File
	  /// </summary>
	  public sealed class ProfileArtist : System.IDisposable
      {
            #region member data
            /// <summary>
            /// Default label texts, read back through the PageNumberString, MouseString,
            /// MouseXString, MouseYString and DocumentName properties; the mouse suffixes are
            /// appended straight after a control name, which is why they start with a space.
            /// </summary>
            string m_pagenum  = "Page ";
            string m_mouse    = " = Mouse";
            string m_mousex   = " = Mouse X";
            string m_mousey   = " = Mouse Y";
            string m_docname  = "SST Profile: ";
            /// <summary>
            /// Shared by every DrawString call through the StringFormat property, whose getter
            /// resets both alignments to Near on each read.
            /// </summary>
            StringFormat m_fmt= new StringFormat();

                /// <summary>
                /// Fonts from largest to smallest; the shift, control and command fonts drive every
                /// measurement below, so changing one changes layout as well as look.
                /// </summary>
                Font   m_font_title         = new Font("Tahoma", 24, FontStyle.Bold);
                Font   m_font_subtitle      = new Font("Tahoma", 18, FontStyle.Regular);
                Font   m_font_shiftname     = new Font("Arial", 14, FontStyle.Bold);
                Font   m_font_controlname   = new Font("Arial", 12, FontStyle.Regular);
                Font   m_font_commandname   = new Font("Arial", 10, FontStyle.Regular);

                /// <summary>
                /// The shift name is drawn in white on the gray header band, and unassigned
                /// controls use the gray controlname2 brush instead of black.
                /// </summary>
                Brush  m_brush_title        = new SolidBrush(Color.Black);
                Brush  m_brush_subtitle     = new SolidBrush(Color.Black);
                Brush  m_brush_shiftname    = new SolidBrush(Color.White);
                Brush  m_brush_background   = new SolidBrush(Color.Gray);
                Brush  m_brush_controlname  = new SolidBrush(Color.Black);
                Brush  m_brush_controlname2 = new SolidBrush(Color.Gray);
                Brush  m_brush_shiftbackground   = new SolidBrush(Color.LightGray);
                Brush  m_brush_commandname  = new SolidBrush(Color.Black);

                /// <summary>
                /// SliderPen is 3 wide so a slider's tick stands out from the 1-wide gray divider
                /// line it crosses.
                /// </summary>
                Pen    m_pen_header         = new Pen(Color.Black, 1);
                Pen    m_pen_divider        = new Pen(Color.Gray, 1);
                Pen    m_sliderpen          = new Pen(Color.Black, 3);

                /// <summary>
                /// Padding(4) puts 4 on every side, so Horizontal and Vertical each add 8 to a
                /// measured size.
                /// </summary>
                Padding m_shiftpadding      = new Padding(4);
                Padding m_controlpadding    = new Padding(4);
                /// <summary>
                /// Exposed through ShiftCommandSpacing.
                /// </summary>
                int     m_shiftcommandspacing = 4;
            #endregion


            /// <summary>
            /// Width is the widest of the three lines, with the fallback line widened by the
            /// fallback image, plus horizontal padding. For example, name 120, command 80 and
            /// fallback 60 with a 16-wide image give max(120, 80, 76) + 8 = 128. Height stacks the
            /// three lines; an empty fallback still reserves a row, because MeasureString measures
            /// "1" instead.
            /// </summary>
            internal SizeF MeasureShiftHeader(Graphics g, string name, string cmd, string fallback)
            {
                  var sh = MeasureString(g, name, this.ShiftNameFont);
                  var ch = MeasureString(g, cmd, this.CommandNameFont);
                  var fch= MeasureString(g, fallback, this.CommandNameFont);
                  float width = Math.Max(sh.Width, Math.Max(ch.Width, 
                              fch.Width+ Resource.FallbackImage.Size.Width)) + ShiftPadding.Horizontal;
                  float height = sh.Height + ch.Height + fch.Height + ShiftPadding.Vertical;
                  return new SizeF(width, height);
            }

            /// <summary>
            /// Paints the header into rect without applying ShiftPadding: a filled band with the
            /// shift name, then the command and the fallback right-aligned on the two lines below,
            /// and finally a border around the whole rect. The line heights are measured again here
            /// so they match MeasureShiftHeader.
            /// </summary>
            internal void DrawShiftHeader(Graphics g, RectangleF rect, string name, string cmd, string fallback)
            {
                  var sh = MeasureString(g, name, this.ShiftNameFont);
                  var ch = MeasureString(g, cmd, this.CommandNameFont);
                  var fch = MeasureString(g, fallback, this.CommandNameFont);

                  // Only this first band is filled with the header background; the rows below are
                  // left as they are.
                  var shrect= new RectangleF(rect.Left, rect.Top, rect.Width, sh.Height );
                  g.FillRectangle(this.HeaderBackgroundBrush, shrect);
                  g.DrawString(name , this.ShiftNameFont, this.ShiftNameBrush, 
                              shrect, this.StringFormat);
                   
                  // Right-aligns the command by starting it exactly its own width before
                  // rect.Right.
                  shrect = new RectangleF(rect.Right - ch.Width, rect.Top + sh.Height, 
                        ch.Width, ch.Height);
                  g.DrawString(cmd , this.CommandNameFont, this.CommandNameBrush, 
                              shrect, this.StringFormat);
                  
                  // Ends the fallback text where the fallback image begins, so the text and image
                  // sit side by side against the right edge.
                  shrect = new RectangleF(rect.Right - fch.Width - Resource.FallbackImage.Size.Width,
                       rect.Top + sh.Height + ch.Height, fch.Width, fch.Height);
                  g.DrawString(fallback, this.CommandNameFont, this.CommandNameBrush, 
                              shrect, this.StringFormat);
                  // The image appears only when there is a fallback text, although an empty
                  // fallback row is still reserved in height.
                  if (string.IsNullOrEmpty(fallback)==false)
                  {
                     shrect = new RectangleF(rect.Right - Resource.FallbackImage.Size.Width, 
                               rect.Top + (int)sh.Height + ch.Height, 
                               Resource.FallbackImage.Size.Width, Resource.FallbackImage.Size.Height);
                     g.DrawImage(Resource.FallbackImage, shrect);
                  }

                  // The border is drawn last, so it lies over the filled name band.
                  g.DrawRectangle(this.HeaderPen, rect.Left, rect.Top, rect.Width, rect.Height);
            }

            /// <summary>
            /// Starts from the bare control name and adds to it according to the axis role. Roles
            /// not listed fall through with just the name plus padding.
            /// </summary>
            internal SizeF MeasureControlAxis(Graphics g, string name, SaiNode.Schema.SD.ControlAxis axis, ProfileHelper helper)
            {
                  var nameh = MeasureString(g, name, this.ControlNameFont);

                  switch (axis.RoleType)
                  {
                  case PersistRole.EnumRoleType.Bands:
                        // Only the first Bands child is used; the inner break leaves the loop once
                        // it has been measured.
                        foreach( var n in axis)
                        {
                              if (n is Bands)
                              {
                                    uint last = 0;
                                    var node = (Bands)n;
                                    foreach( var b in node)
                                    {
                                          if (b is Band)
                                          {
                                                var value = FormatAxisBand(last, (b as Band).Value, helper.GetCommandName((b as Band).Command));
                                                var sz = MeasureString(g, value, this.CommandNameFont);
                                                nameh.Width = Math.Max(nameh.Width, sz.Width);
                                                nameh.Height += sz.Height;
                                                last = (b as Band).Value;
                                          }
                                    }
                                    break;
                              }
                        }
                        break;
                  case PersistRole.EnumRoleType.Directional:
                        foreach( var n in axis)
                        {
                              if (n is Directional)
                              {
                                    var node = (Directional)n;
                                    // Replaces the base measurement with the name plus its
                                    // sensitivity in parentheses, then adds one line each for the
                                    // up and down commands, widened by their images.
                                    nameh = g.MeasureString(name + " (" + node.Sensitivity.ToString(CultureInfo.CurrentCulture) + ")",this.ControlNameFont);
                                    var u = MeasureDirectionalAxis(g, " = " + helper.GetCommandName(node.Up), Resource.IncrementImage);
                                    var d = MeasureDirectionalAxis(g, " = " + helper.GetCommandName(node.Down), Resource.DecrementImage);
                                    nameh.Width = Math.Max(Math.Max(nameh.Width, d.Width), u.Width);
                                    nameh.Height += u.Height + d.Height;
                                    break;
                              }
                        }
                        break;
                  // The height is doubled to leave a second row of the same height for the slider
                  // that DrawControlAxis places under the name.
                  case PersistRole.EnumRoleType.MouseX:
                        nameh = g.MeasureString(name + this.MouseXString, this.ControlNameFont);
                        nameh.Height = nameh.Height * 2;
                        break;
                  case PersistRole.EnumRoleType.MouseY:
                        nameh = g.MeasureString(name + this.MouseYString, this.ControlNameFont);
                        nameh.Height = nameh.Height * 2;
                        break;
                  }

                  return new SizeF(nameh.Width + ControlPadding.Horizontal, nameh.Height + ControlPadding.Vertical);
            }

            /// <summary>
            /// Draws into a rect normally sized by MeasureControlAxis; isassigned only picks
            /// between the normal and unassigned brush for the name, while command lines always use
            /// CommandNameBrush.
            /// </summary>
            internal void DrawControlAxis(bool isassigned, Graphics g, RectangleF rect, string name, SaiNode.Schema.SD.ControlAxis axis, ProfileHelper helper)
            {
                  var nameh = MeasureString(g, name, this.ControlNameFont);

                  switch (axis.RoleType)
                  {
                  case PersistRole.EnumRoleType.Bands:
                        g.DrawString(name, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush), 
                              rect, this.StringFormat);
                        foreach( var n in axis)
                        {
                              if (n is Bands)
                              {
                                    uint last = 0;
                                    // Band lines start under the name and move down by each line's
                                    // measured height, the same amounts MeasureControlAxis added.
                                    float top = rect.Top + nameh.Height;
                                    var node = (Bands)n;
                                    foreach( var b in node)
                                    {
                                          if (b is Band)
                                          {
                                                var value = FormatAxisBand(last, (b as Band).Value, helper.GetCommandName((b as Band).Command));
                                                var sz = MeasureString(g, value, this.CommandNameFont);
                                                var brect = new RectangleF(rect.Left, top, rect.Width, sz.Height);
                                                g.DrawString(value, this.CommandNameFont, this.CommandNameBrush, 
                                                      brect, this.StringFormat);                                          
                                                last = (b as Band).Value;
                                                top += sz.Height;
                                          }
                                    }
                                    break;
                              }
                        }
                        break;
                  case PersistRole.EnumRoleType.Directional:
                        // dirnotset becomes true once a Directional child is found; if it is still
                        // false after the loop, the name is drawn with a sensitivity of (0) and no
                        // command lines.
                        var dirnotset = false;
                        foreach( var n in axis)
                        {
                              if (n is Directional)
                              {
                                    dirnotset = true;
                                    var node = (Directional)n;
                                    g.DrawString(name + " (" + node.Sensitivity.ToString(CultureInfo.CurrentCulture) + ")", 
                                          this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush),
                                          rect, this.StringFormat);

                                    var top = rect.Top + nameh.Height;
                                    // Each call returns the height of the line it drew, so the
                                    // down command lands directly under the up command.
                                    top+= DrawDirectionalCommand(g, rect, top, Resource.IncrementImage, " = " + helper.GetCommandName(node.Up));
                                    top+= DrawDirectionalCommand(g, rect, top, Resource.DecrementImage, " = " + helper.GetCommandName(node.Down));
                                    break;
                              }
                        }
                        if (dirnotset==false)
                        {
                              g.DrawString(name + " (0)", this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush),
                                          rect, this.StringFormat);
                        }
                        break;
                  case PersistRole.EnumRoleType.MouseX:
                        // The name is confined to a one-line strip at the top, leaving the rest of
                        // rect for the slider.
                        var mxRect = new RectangleF(rect.Left, rect.Top, rect.Width, nameh.Height);
                        g.DrawString(name + this.MouseXString, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush),
                                    mxRect, this.StringFormat);

                        foreach( var n in axis)
                        {
                              if (n is MouseX )
                              {
                                    // The slider takes the middle half of the width. For a
                                    // 200-wide rect, indent is 100, so the slider starts 50 in and
                                    // is 100 wide.
                                    var indent = rect.Width / 2.0f;
                                    mxRect = new RectangleF(rect.Left + indent / 2.0f, rect.Top + nameh.Height, 
                                                rect.Width - indent, rect.Height - nameh.Height);

                                    var node = (MouseX)n;
                                    // Sensitivity is shown on a fixed 0 to 30 scale.
                                    DrawSlider(g, mxRect, node.Sensitivity, 0, 30);
                                    break;
                              }
                        }
                        break;
                  case PersistRole.EnumRoleType.MouseY:
                        var myRect = new RectangleF(rect.Left, rect.Top, rect.Width, nameh.Height);
                        g.DrawString(name + this.MouseYString, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush),
                                    myRect, this.StringFormat);

                        foreach( var n in axis)
                        {
                              if (n is MouseY)
                              {
                                    // Same layout as the Mouse X slider: centered and half the
                                    // width of rect.
                                    var indent = rect.Width / 2.0f;
                                    myRect = new RectangleF(rect.Left + indent / 2.0f, rect.Top + nameh.Height, 
                                                rect.Width - indent, rect.Height - nameh.Height);
                                    var node = (MouseY)n;
                                    DrawSlider(g, myRect, node.Sensitivity, 0, 30);
                                    break;
                              }
                        }
                        break;
                  // Any other role draws only the name, matching the name-only size
                  // MeasureControlAxis returns for it.
                  default:
                        g.DrawString(name, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush), 
                              rect, this.StringFormat);
                        break;
                  }
            }

            /// <summary>
            /// Adds the icon width to the command text width; the height is the text height alone,
            /// as in DrawDirectionalCommand.
            /// </summary>
            internal SizeF MeasureDirectionalAxis(Graphics g, string cmd, Image image)
            {
                  var cmdh = MeasureString(g, cmd, this.CommandNameFont);
                  cmdh.Width = cmdh.Width + image.Size.Width;
                  return cmdh;
            }

            /// <summary>
            /// Draws the icon 1 unit in from the left edge, then the text starting just after the
            /// icon width. It returns only the text height, so the caller's running top ignores an
            /// icon taller than the text.
            /// </summary>
            internal float DrawDirectionalCommand(Graphics g, RectangleF rect, float top, System.Drawing.Image image, string name)
            {
                  var cmdh = MeasureString(g, name, this.CommandNameFont);
                  var imageRect = new RectangleF(rect.Left+1.0f, top, image.Size.Width, image.Size.Height);
                  g.DrawImage(image,imageRect);
                  var cmdrect = new RectangleF(rect.Left+image.Size.Width, top, rect.Width - image.Size.Width, cmdh.Height);
                  g.DrawString(name, this.CommandNameFont, this.CommandNameBrush, cmdrect, this.StringFormat);
                  return cmdh.Height;
            }

            /// <summary>
            /// A plain button is only its name plus control padding.
            /// </summary>
            internal SizeF MeasureControlButton(Graphics g, string value)
            {
                  var nameh = MeasureString(g, value, this.ControlNameFont);
                  return new SizeF(nameh.Width + ControlPadding.Horizontal, nameh.Height + ControlPadding.Vertical);
                  
            }

            /// <summary>
            /// Draws the name at the top-left of rect; the padding counted in MeasureControlButton
            /// is not applied here.
            /// </summary>
            internal void DrawControlButton(bool isassigned, Graphics g, RectangleF rect, string value)
            {
                  g.DrawString(value, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush), 
                              rect, this.StringFormat);
            }

            /// <summary>
            /// Like the Bands case of MeasureControlAxis, but only bands accepted by DrawThisBand
            /// count. Each line is widened by its hat image, and only the first Bands child is
            /// measured.
            /// </summary>
            internal SizeF MeasureControlHat(Graphics g, string name, bool way8, ControlHat hat, ProfileHelper helper)
            {
                  var nameh = MeasureString(g, name, this.ControlNameFont);

                  switch (hat.RoleType)
                  {
                  case PersistRole.EnumRoleType.Bands:
                        foreach( var n in hat)
                        {
                              if (n is Bands)
                              {
                                    var node = (Bands)n;
                                    foreach( var b in node)
                                    {
                                          if (b is Band)
                                          {
                                                
                                                // With way8 false only the band values 0, 1, 3, 5
                                                // and 7 are measured and drawn; with way8 true the
                                                // values 0 to 8 are.
                                                if (DrawThisBand((b as Band).Value, way8))
                                                {
                                                      var value = "= " + helper.GetCommandName((b as Band).Command);
                                                      var sz = MeasureString(g, value, this.CommandNameFont);

                                                      nameh.Width = Math.Max(nameh.Width, sz.Width + HatImage((b as Band).Value).Size.Width);
                                                      nameh.Height += sz.Height;
                                                }
                                          }
                                    }
                                    break;
                              }
                        }
                        break;
                  // As for mouse axes, the height is doubled to make room for the slider row drawn
                  // under the name.
                  case PersistRole.EnumRoleType.Mouse:
                        nameh = MeasureString(g, name+ this.MouseString , this.ControlNameFont);
                        nameh.Height = nameh.Height * 2;
                        break;
                  }

                  return new SizeF(nameh.Width + ControlPadding.Horizontal, nameh.Height + ControlPadding.Vertical);
            }

            /// <summary>
            /// Mirrors MeasureControlHat: the same band filter, images and line heights, so the
            /// drawn lines fit the measured size.
            /// </summary>
            internal void DrawControlHat(bool isassigned, Graphics g, RectangleF rect, string name, bool way8, ControlHat hat, ProfileHelper helper)
            {
                  var nameh = MeasureString(g, name, this.ControlNameFont);

                  switch (hat.RoleType)
                  {
                  case PersistRole.EnumRoleType.Bands:
                        g.DrawString(name, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush), 
                              rect, this.StringFormat);

                        foreach( var n in hat)
                        {
                              if (n is Bands)
                              {
                                    var node = (Bands)n;
                                    var top = rect.Top + nameh.Height;
                                    foreach( var b in node)
                                    {
                                          if (b is Band)
                                          {
                                                if (DrawThisBand((b as Band).Value, way8))
                                                {
                                                      // The image is chosen by band value, so each command
                                                      // line shows the hat image for its own value.
                                                      var image = HatImage((b as Band).Value);
                                                      var value = "= " + helper.GetCommandName((b as Band).Command);
                                                      var sz = MeasureString(g, value, this.CommandNameFont);

                                                      var imageRect = new RectangleF( rect.Left + 1.0f, top, image.Size.Width, image.Size.Height);
                                                      g.DrawImage(image, imageRect);
                                                      var brect = new RectangleF(rect.Left + image.Size.Width, top, rect.Width - image.Size.Width, sz.Height);
                                                      g.DrawString(value, this.CommandNameFont, this.CommandNameBrush, 
                                                            brect, this.StringFormat);
                                                      top += sz.Height;
                                                }
                                          }
                                    }
                                    break;
                              }
                        }
                        break;
                  case PersistRole.EnumRoleType.Mouse:
                        // The name is drawn into the full rect; mRect is reassigned for each
                        // slider below.
                        var mRect = new RectangleF(rect.Left, rect.Top, rect.Width, nameh.Height);
                        g.DrawString(name + this.MouseString, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush),
                                    rect, this.StringFormat);

                        foreach( var n in hat)
                        {
                              if (n is Mouse)
                              {
                                    // Two sliders side by side, each a quarter of the width and
                                    // centered in its half. For a 160-wide rect, indent is 40: X
                                    // runs from 20 to 60 and Y from 100 to 140, measured from
                                    // rect.Left.
                                    var indent = rect.Width / 4.0f;
                                    mRect = new RectangleF(rect.Left + indent/2.0f, rect.Top + nameh.Height, 
                                                rect.Width / 2.0f - indent, rect.Height - nameh.Height);
                                    var node = (Mouse)n;
                                    DrawSlider(g, mRect, node.XSensitivity, 0, 30);
                                    // (rect.Width + indent) / 2 is half the width plus half the
                                    // indent, which mirrors the first slider's offset into the
                                    // right half.
                                    mRect = new RectangleF(rect.Left + (rect.Width + indent)/2.0f, rect.Top + nameh.Height, 
                                                rect.Width /2.0f - indent, rect.Height - nameh.Height);
                                    DrawSlider(g, mRect, node.YSensitivity, 0, 30);
                                    break;
                              }
                        }
                        break;
                  default:
                        g.DrawString(name, this.ControlNameFont, (isassigned ? this.ControlNameBrush : this.ControlNameUnassignedBrush), 
                              rect, this.StringFormat);
                        break;
                  }
            }

            /// <summary>
            /// Reserves room for the name followed by " = " and then the shift image, plus control
            /// padding.
            /// </summary>
            internal SizeF MeasureControlShiftButton(Graphics g, string name)
            {
                  var nameh = MeasureString(g, name + " = ", this.ControlNameFont);
                  return new SizeF( nameh.Width + Resource.ShiftImage.Size.Width
                        + ControlPadding.Horizontal, nameh.Height + ControlPadding.Vertical);
            }

            /// <summary>
            /// Fills the whole rect, then draws the " = " label at its measured size and places the
            /// shift image immediately after the text.
            /// </summary>
            internal void DrawControlShiftButton(Graphics g, RectangleF rect, string name)
            {
                  g.FillRectangle(this.ShiftButtonBackgroundBrush, rect);

                  var temph = MeasureString(g, name + " = ", this.ControlNameFont);
                  var trect = new RectangleF(rect.Left, rect.Top, temph.Width, temph.Height);
                  g.DrawString(name + " = ", this.ControlNameFont,this.ControlNameBrush, 
                              trect, this.StringFormat);
                  
                  var imrect = new RectangleF(rect.Left + temph.Width, rect.Top, 
                        Resource.ShiftImage.Size.Width, Resource.ShiftImage.Size.Height);
                  g.DrawImage(Resource.ShiftImage,imrect);
            }

            /// <summary>
            /// Disposes every font, brush, pen and the StringFormat currently held, including any
            /// object assigned through a property setter. An object replaced by a setter is not
            /// disposed here, and the artist must not be used for drawing after this call.
            /// </summary>
            public void Dispose()
            {
                  if (m_brush_background != null) m_brush_background.Dispose();
                  if (m_brush_commandname !=null)  m_brush_commandname.Dispose();
                  if (m_brush_controlname !=null)  m_brush_controlname.Dispose();
                  if (m_brush_controlname2 != null)  m_brush_controlname2.Dispose();
                  if (m_brush_shiftbackground !=null)  m_brush_shiftbackground.Dispose();
                  if (m_brush_shiftname !=null)  m_brush_shiftname.Dispose();
                  if (m_brush_subtitle !=null)  m_brush_subtitle.Dispose();
                  if (m_brush_title !=null)  m_brush_title.Dispose();
                  if (m_pen_divider !=null)  m_pen_divider.Dispose();
                  if (m_pen_header !=null)  m_pen_header.Dispose();
                  if (m_sliderpen !=null)  m_sliderpen.Dispose();
                  if (m_font_commandname !=null)  m_font_commandname.Dispose();
                  if (m_font_controlname !=null)  m_font_controlname.Dispose();
                  if (m_font_shiftname !=null)  m_font_shiftname.Dispose();
                  if (m_font_subtitle !=null)  m_font_subtitle.Dispose();
                  if (m_font_title !=null)  m_font_title.Dispose();
                  if (m_fmt !=null)  m_fmt.Dispose();
            }

          #region Properties
          /// <summary>
          /// Set/Get the Prefix of the Page # for a MFD Profile
          /// EG Page 1, Page2
          /// Defaults to Page
          /// </summary>
          public string PageNumberString { get {return m_pagenum;} set {m_pagenum=value;} }
          /// <summary>
          /// Set/Get the Suffic of the Command value for the Mouse
          /// Default ' = Mouse'
          /// </summary>
          public string MouseString { get {return m_mouse;} set {m_mouse=value;} }
          /// <summary>
          /// Set/Get the Suffic of the Command value for the Mouse X
          /// Default ' = Mouse X'
          /// </summary>
          public string MouseXString{ get {return m_mousex;} set {m_mousex=value;} }
          /// <summary>
          /// Set/Get the Suffic of the Command value for the Mouse Y
          /// Default ' = Mouse Y'
          /// </summary>
          public string MouseYString{ get {return m_mousey;} set {m_mousey=value;} }
          /// <summary>
          /// Holds the document title prefix, "SST Profile: " by default.
          /// </summary>
          public string DocumentName { get {return m_docname;} set {m_docname=value;} }
          /// <summary>
          /// String formatter for General Contxt
          /// Default is left aligned
          /// </summary>
          public StringFormat StringFormat 
          { 
                // Both alignments are reset on every read, so a StringFormat assigned through the
                // setter always comes back top-left aligned.
                get 
                {
                      m_fmt.Alignment = StringAlignment.Near;
                      m_fmt.LineAlignment = StringAlignment.Near;
                      return m_fmt;

                }
                set {m_fmt=value;}      
          }
          /// <summary>
          /// The property pairs below read and write the backing fields directly; the Measure and
          /// Draw methods read them on each call, so a change affects only later calls.
          /// </summary>
          public Font DeviceNameFont                { get {return m_font_title ;}     set {m_font_title=value;} }
          public Brush DeviceNameBrush              { get {return m_brush_title;}     set {m_brush_title=value;} }
          public Font ProfilePageFont               { get {return m_font_subtitle;}   set {m_font_subtitle=value;} }
          public Brush ProfilePageBrush             { get {return m_brush_subtitle;}  set {m_brush_subtitle=value;} }
          public Font ShiftNameFont                 { get {return m_font_shiftname;}  set {m_font_shiftname=value;} }
          public Brush ShiftNameBrush               { get {return m_brush_shiftname;} set {m_brush_shiftname=value;} }
          public Brush HeaderBackgroundBrush        { get {return m_brush_background;} set {m_brush_background=value;} }
          public Font ControlNameFont               { get {return m_font_controlname;}set {m_font_controlname=value;} }
          public Brush ControlNameBrush             { get {return m_brush_controlname;}  set {m_brush_controlname=value;} }
          public Brush ControlNameUnassignedBrush   { get {return m_brush_controlname2;}  set {m_brush_controlname2=value;} }
          public Brush ShiftButtonBackgroundBrush   { get {return m_brush_shiftbackground;}  set {m_brush_shiftbackground=value;} }
          public Font CommandNameFont               { get {return m_font_commandname;}set {m_font_commandname=value;} }
          public Brush CommandNameBrush             { get {return m_brush_commandname;}   set {m_brush_commandname=value;} }

          public Pen HeaderPen                      { get {return m_pen_header;}  set {m_pen_header=value;} }
          public Pen DividerPen                     { get {return m_pen_divider;} set {m_pen_divider=value;} }
          public Pen SliderPen                      { get {return m_sliderpen;} set {m_sliderpen=value;} }
          /// <summary>
          /// Padding and ShiftCommandSpacing are value types, so to change one side of a padding
          /// you must assign a whole new value to the property.
          /// </summary>
          public Padding ShiftPadding               { get {return m_shiftpadding;}   set {m_shiftpadding=value;} }
          public int ShiftCommandSpacing            { get {return m_shiftcommandspacing;}  set {m_shiftcommandspacing=value;} }
          public Padding ControlPadding             { get {return m_controlpadding;}   set {m_controlpadding=value;} }

            #endregion   // Properties
            #region helpers

            /// <summary>
            /// Maps the hat band values 0 to 8 to their images; any other value falls back to
            /// Hat0Image, so a caller always gets an image.
            /// </summary>
            public static Image HatImage(uint index)
            {
	            switch(index)
	            {
	            case 0:	return (Image)Resource.Hat0Image;
	            case 1:	return (Image)Resource.Hat1Image;
	            case 2:	return (Image)Resource.Hat2Image;
	            case 3:	return (Image)Resource.Hat3Image;
	            case 4:	return (Image)Resource.Hat4Image;
	            case 5:	return (Image)Resource.Hat5Image;
	            case 6:	return (Image)Resource.Hat6Image;
	            case 7:	return (Image)Resource.Hat7Image;
	            case 8:	return (Image)Resource.Hat8Image;
	            }
	            return (Image)Resource.Hat0Image;
            }

            /// <summary>
            /// A null or empty string is measured as "1", so an empty command or fallback still
            /// takes up one line of height and a nonzero width.
            /// </summary>
            private static SizeF MeasureString(Graphics g, string val, Font font)
            {
                  if (string.IsNullOrEmpty(val)) return g.MeasureString("1", font);
                  return g.MeasureString(val, font);
            }

            /// <summary>
            /// Formats a band range in the current culture, so last 30, value 70 and command "Fire"
            /// give "30% - 70% = Fire".
            /// </summary>
            private static string FormatAxisBand(uint min, uint max, string cmd)
            {
                  return min.ToString(CultureInfo.CurrentCulture) + "% - " + max.ToString(CultureInfo.CurrentCulture) + "% = " + cmd;
            }

            /// <summary>
            /// In 8-way mode all nine values 0 to 8 pass, since the unsigned value is never below
            /// 0; otherwise only 0, 1, 3, 5 and 7 pass.
            /// </summary>
            private static bool DrawThisBand(uint value, bool way8)
            {
                  if (way8) return value >=0 && value < 9;
                  else return (value ==0 || value ==1 || value ==3 || value == 5 || value == 7) ;
            }

            /// <summary>
            /// Draws a horizontal divider through the vertical middle of rect, then a vertical tick
            /// at value's position along the width. The tick spans the middle half of the height,
            /// because a quarter is trimmed from the top and bottom.
            /// </summary>
            private void DrawSlider(Graphics g, RectangleF rect, uint value, uint min, uint max)
            {
                  float middle = (rect.Top + rect.Bottom) / 2.0f;
                  g.DrawLine(this.DividerPen, rect.Left, middle, rect.Right, middle);

                  float difftop = rect.Height / 4.0f;
                  // The position is a fraction of max - min; with 0 and 30, value 15 in a 100-wide
                  // rect puts the tick at Left + 50. value is not clamped, so a sensitivity above
                  // 30 puts the tick past rect.Right.
                  float pos = rect.Left + rect.Width * value / (max - min);

                  g.DrawLine(this.SliderPen,
                                    pos, rect.Top + difftop, 
                                    pos, rect.Bottom - difftop);
            }
            #endregion   // helpers

        }
}

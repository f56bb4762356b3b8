/*
 * Reads a profile tree rooted at a Profile node and caches data for the one controller whose Guid
 * matches a given alias: a device label, a flat list of its programmable and mouse-axis controls,
 * its shift list and the button HIDs that select shifts, plus the profile's command list. SetData
 * must run first, since it clears every cached field and fills it again. The query methods then
 * walk those cached nodes to find shifts by position, assignments by HID, command names by Guid,
 * and fallback shift names. GetBand walks only the node it is given. Shifts are counted and shift
 * buttons collected in one pass when the first ShiftList is stored.
 */
using System;
using System.Collections.Generic;
using SaiNode.Schema.SD;

namespace WelraVex
{
    class ProfileHelper
    {
        // Profile data
        internal bool      IsValid        { get { return m_shifts != null && m_controls.Count > 0; } }
        internal string    ProfileName    { get { return m_profilename;    } }
        internal string    DeviceName     { get { return m_devicename;     } }
        internal int       NumberOfShifts { get { return m_numshifts;      } }
        /// <summary>
        /// Only Shift children are counted, so index is a position among shifts alone. For children
        /// [X, ShiftA, ShiftB], index 1 skips X, drops to 0 at ShiftA and returns ShiftB. A
        /// negative index, an index past the last shift, or no stored shift list gives null.
        /// </summary>
        internal Shift     Shift(int index)
        {
            if (m_shifts != null)
                foreach (SaiNode.Base s in m_shifts)
                {
                    if (s is SaiNode.Schema.SD.Shift)
                    {
                        if (index == 0) return s as Shift;
                        index--;
                    }
                }
            return null;
        }

        // Control data
        internal int  NumberOfControls      { get { return m_controls.Count; } }
        /// <summary>
        /// Indexes the list that FlattenControlList builds in depth-first order, so valid indexes
        /// run from 0 to NumberOfControls - 1, and List throws outside that range.
        /// </summary>
        internal NodeControl Control(int index) { return m_controls[index]; }

        // Assignment mapping
        internal bool IsShiftButton(uint hid)
        {
            // Linear scan; BuildShiftButtonList stores each HID once, so the list stays small.
            foreach (uint button in m_shiftbuttons)
            if (button == hid)  return true;

            return false;
        }
        /// <summary>
        /// Only the first AssignmentList child of the shift is searched. If it holds no match, null
        /// is returned without trying any later AssignmentList.
        /// </summary>
        internal NodeControl GetAssignment(Shift shift, uint hid)
        {
            if (shift != null)
                foreach (SaiNode.Base s in shift)
                {
                     if (s is AssignmentList)
                     {
                         return GetAssignmentRecurse(s, hid);
                     }
                }
            return null;
        }
        /// <summary>
        /// Resolves the first ShiftCommand child's command Guid through GetCommandName. Gives null
        /// when the shift is null, has no ShiftCommand, or the Guid is not in the cached command
        /// list.
        /// </summary>
        internal string GetShiftCommandName(Shift shift)
        {
            if (shift != null)
                foreach (SaiNode.Base s in shift)
                {
                    if (s is ShiftCommand)
                    {
                        return GetCommandName((s as NodeCommandAssignment).Command);
                    }
                }
            return null;
        }
        /// <summary>
        /// Returns the name of the first Command with a matching Guid. Gives null if SetData stored
        /// no CommandList.
        /// </summary>
        internal string GetCommandName(Guid guid)
        {
            if (m_commands != null)
                foreach (SaiNode.Base s in m_commands)
                {
                    if (s is Command)
                    {
                        if ((s as Command).Guid == guid)
                        {
                            return (s as Command).Name;
                        }
                    }
                }
            return null;
        }
        /// <summary>
        /// Static: it works on any control node and not on cached state. Only the first Bands child
        /// is examined, and the null at the end of that inner loop means later Bands nodes are
        /// never reached.
        /// </summary>
        internal static Band GetBand(SaiNode.Base control, uint value)
        {
            if (control != null)
            foreach (SaiNode.Base c in control)
            {
                if (c is Bands)
                {
                    foreach (SaiNode.Base s in c)
                    {
                        if (s is Band)
                        {
                            if ((s as Band).Value == value) return s as Band;
                        }
                    }
                    return null;
                }
            }
            return null;
        }
        internal static string GetFallbackName(Shift shift)
        {
            if (shift != null)
            {
                // An empty Fallback, or one that points back to the shift itself, means there is
                // no separate fallback to name.
                if (shift.Fallback == Guid.Empty || shift.Fallback == shift.Guid)
                {
                    return null;
                }

                // The fallback is looked up among the shift's siblings under its parent, matched
                // by Guid.
                SaiNode.Base node = (shift as SaiNode.Base).Parent;
                foreach (SaiNode.Base s in node)
                {
                    if (s is SaiNode.Schema.SD.Shift)
                    {
                        if ((s as Shift).Guid == shift.Fallback)
                        {
                            return (s as Shift).Name;
                        }
                    }
                }
            }
            return null;
        }

        // Update profile data
        internal bool SetData(SaiNode.Base root, Guid balias)
        {
            // Every field is reset before parsing, so a failed or partial parse leaves no data
            // from an earlier profile behind.
            m_profilename = string.Empty;
            m_devicename  = string.Empty;
            m_controls.Clear();
            m_shiftbuttons.Clear();
            m_numshifts = 0;
            m_shifts    = null;
            m_commands  = null;

            // Get profile node, name
            if (root is Profile)
            {
                m_profilename = (root as Profile).Name;

                // Get device name
                foreach (SaiNode.Base e in root)
                {
                    // Each child of the profile is tested against both list types. Only the first
                    // CommandList is kept.
                    ControllerList controllerlist = e as ControllerList; 
                    CommandList    commandlist    = e as CommandList; 
                    if (controllerlist != null)
                    {
                        foreach (SaiNode.Base c in controllerlist)
                        {
                            Controller controller = c as Controller; 
                            if (controller != null)
                            {
                                // Only the controller matching balias is used. The break below
                                // stops scanning the rest of this controller list.
                                if (controller.Guid == balias)
                                {
                                    // The label is built as Group, then the member names in
                                    // parentheses. Group "Pad" with members "A" and "B" gives "Pad
                                    // (A, B)".
                                    m_devicename = controller.Group + " (";
                                    // Stays false until the first member name is written, so ", "
                                    // goes only before the second and later names.
                                    bool first = false; 
                                           
                                    foreach (SaiNode.Base m in controller)
                                    {
                                        // These locals hide the fields of the same names. That is
                                        // why the stored shift list is reached through
                                        // this.m_shifts below.
                                        Member m_member         = m as Member;
                                        ControlList m_controls  = m as ControlList;
                                        ShiftList   m_shifts    = m as ShiftList;

                                        if (m_controls != null)
                                        {
                                            // Passes the local ControlList. FlattenControlList
                                            // appends to the field m_controls.
                                            FlattenControlList(m_controls);
                                        }
                                        else if (m_shifts != null)
                                        {
                                            // Only the first ShiftList is kept.
                                            // BuildShiftButtonList has to run after the field is
                                            // set, because it reads this.m_shifts.
                                            if (this.m_shifts   == null)
                                            {
                                                this.m_shifts    = m_shifts;
                                                BuildShiftButtonList();
                                            }
                                        }
                                        else if (m_member != null)
                                        {
                                            if (first) m_devicename += ", ";
                                            m_devicename += m_member.Name;
                                            first = true;
                                        }
                                    }
                                    m_devicename += ")";
                                    break; 
                                }
                            }
                        }
                    }
                    else if (commandlist != null)
                    {
                        if (m_commands == null) m_commands = commandlist;
                    }
                }
                // True only when a ShiftList was stored and at least one control was flattened. If
                // no controller matched, the device name also stays empty.
                return IsValid;
            }
            // A root that is not a Profile returns false, with all state already cleared.
            return false;
        }

        // Private methods
        private NodeControl GetAssignmentRecurse(SaiNode.Base list, uint hid)
        {
            // Depth-first search. Any node that is neither a programmable nor a mouse-axis control
            // is descended into, while control nodes are checked by Hid and never descended. The
            // first match in tree order wins.
            if (list != null)
            {
                foreach (SaiNode.Base a in list)
                {
                    ControlProgrammable c_programmable = a as ControlProgrammable;
                    ControlMouseAxis    c_mouseaxis    = a as ControlMouseAxis;
                    if (c_programmable == null)
                    {
                        if (c_mouseaxis == null)
                        {
                            NodeControl c = GetAssignmentRecurse(a, hid);
                            if (c != null) return c;
                        }
                        else if (c_mouseaxis.Hid == hid)
                        {
                            return c_mouseaxis;
                        }
                    }
                    else if (c_programmable.Hid == hid)
                    {
                        return c_programmable;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same traversal as GetAssignmentRecurse but collects every programmable and
        /// mouse-axis control instead of stopping. No duplicate check is made, so Control(i)
        /// follows tree order.
        /// </summary>
        private void FlattenControlList(SaiNode.Base list)
        {
            if (list != null)
            {
                foreach (SaiNode.Base c in list)
                {
                    ControlProgrammable c_programmable = c as ControlProgrammable;
                    ControlMouseAxis    c_mouseaxis    = c as ControlMouseAxis;
                    if (c_programmable == null)
                    {
                        if (c_mouseaxis == null)
                        {
                            FlattenControlList(c);
                        }
                        else
                        {
                            m_controls.Add(c_mouseaxis as NodeControl);
                        }
                    }
                    else
                    {
                        m_controls.Add(c_programmable as NodeControl);
                    }
                }
            }
        }

        // Create list of shift buttons
        private void BuildShiftButtonList()
        {
            // The count is rebuilt from scratch on each call.
            m_numshifts = 0;

            if (m_shifts != null)
                foreach (SaiNode.Base s in m_shifts)
                {
                    // Counts the same Shift children that Shift(index) steps through, so
                    // NumberOfShifts bounds its valid indexes.
                    if (s is SaiNode.Schema.SD.Shift)
                    {
                        m_numshifts++;

                        foreach (SaiNode.Base s2 in s)
                        {
                            // Only HIDs found under Shift, then SelectionSet, then ButtonCombo,
                            // then ButtonHid are collected. ButtonHid nodes at any other depth are
                            // ignored.
                            SelectionSet selectionset = s2 as SelectionSet;
                            if (selectionset != null)
                            {
                                foreach (SaiNode.Base c in selectionset)
                                {
                                    ButtonCombo buttoncombo = c as ButtonCombo;
                                    if (buttoncombo != null)
                                    {
                                        foreach (SaiNode.Base b in buttoncombo)
                                        {
                                            ButtonHid buttonhid = b as ButtonHid;
                                            if (buttonhid != null)
                                            {
                                                // Contains keeps one entry per HID. Two shifts that
                                                // both use HID 5 leave a single 5 in the list.
                                                if (!m_shiftbuttons.Contains(buttonhid.Value)) m_shiftbuttons.Add(buttonhid.Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
        }

        // Private data
        private List<NodeControl> m_controls   = new List<NodeControl>();
        /// <summary>
        /// The distinct HIDs used in shift selection sets, which IsShiftButton queries.
        /// </summary>
        private List<uint>    m_shiftbuttons   = new List<uint>();
        private string        m_profilename;
        private string        m_devicename;

        /// <summary>
        /// Stays null until SetData stores the first ShiftList. IsValid, Shift and
        /// BuildShiftButtonList all depend on it.
        /// </summary>
        private ShiftList     m_shifts;
        /// <summary>
        /// The number of Shift children in m_shifts, set only by BuildShiftButtonList.
        /// </summary>
        private int           m_numshifts;
        /// <summary>
        /// The first CommandList under the profile, which GetCommandName searches.
        /// </summary>
        private CommandList   m_commands;
    }
}

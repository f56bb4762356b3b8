using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.ProfileEditor
{
    /// <summary>
    /// Answers the modal dialogs that the editor shows, in turn, from a timer on the UI thread,
    /// and records each one's caption and text (a message box's message, a file dialog's file type).
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public static readonly Action<Form> Accept = f => f.AcceptButton.PerformClick();
        public static Action<Form> Answer(DialogResult r) { return f => f.DialogResult = r; }
        public static Action<Form> FileName(string path)
        {
            return f => { Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path; Accept(f); };
        }

        public readonly List<string> Shown = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            m_answers = new Queue<Action<Form>>(answers);
            m_timer.Interval = 100;
            m_timer.Tick += OnTick;
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }

        void OnTick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (top != null && m_seen.Contains(top) && ++m_stuck > 50) top.DialogResult = DialogResult.Cancel; // an answer that didn't close it: fail, don't hang
            if (top == null || m_seen.Contains(top)) return;
            // a dialog is answered once drawn, as a user sees it: a dialog that its drawing raises (Mono's preview
            // control tells so of a missing printer) comes on top and is answered first, whichever came first,
            // this timer or the dialog's own paint
            if (m_drawing.Add(top))
            {
                top.BeginInvoke((Action)(() => { try { Draw(top); } finally { m_drawn.Add(top); } }));
                return;
            }
            if (!m_drawn.Contains(top)) return;
            m_stuck = 0;
            m_seen.Add(top);

            FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string fileType = Controls(top).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDownList).Select(c => c.Text).FirstOrDefault();
            Shown.Add(top.Text + "|" + (text != null ? text.GetValue(top) : fileType));

            Action<Form> answer = m_answers.Count > 0 ? m_answers.Dequeue() : Accept;
            top.BeginInvoke((Action)(() => answer(top)));
        }

        static void Draw(Form form)
        {
            form.Refresh();
            foreach (Control c in Controls(form)) c.Update();
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }

        readonly Queue<Action<Form>> m_answers;
        int m_stuck;
        readonly HashSet<Form> m_seen = new HashSet<Form>();
        readonly HashSet<Form> m_drawing = new HashSet<Form>();
        readonly HashSet<Form> m_drawn = new HashSet<Form>();
        readonly Timer m_timer = new Timer();
    }
}

/*
 * Helpers for Windows Forms screen tests. Test code is queued to one background STA thread, and
 * Run blocks the calling test until that code ends, then disposes every open form and rethrows any
 * failure. Answer polls on that same thread for newly shown dialogs, records their text and clicks
 * a named button. Screen reads fields and invokes methods by reflection, searching up the type
 * hierarchy. TestDatabase and Pupils point Database at a fresh temporary copy and add rows,
 * committing each change, which is why test parallelization is turned off.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using SYMETRO.Data;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SYMETRO.Tests
{
    /// <summary>
    /// Runs test code on the one thread that owns every window of the tests.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Work from test threads, run one item at a time in the order it was added.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(delegate ()
            {
                // An exception in a handler fails the test instead of opening an error dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                // The collection is never marked complete, so this loop waits for more work for
                // the life of the process.
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // A background thread does not keep the test process alive when the runner exits.
            thread.IsBackground = true;
            // Windows Forms controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            // Set on the UI thread and read here only after WaitOne, so the wait orders the two
            // accesses.
            Exception failure = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                work.Add(delegate
                {
                    try
                    {
                        test();
                    }
                    catch (Exception exception)
                    {
                        failure = exception;
                    }
                    finally
                    {
                        // Disposing forms here, even after a failure, means the next test starts
                        // with no window left from this one.
                        foreach (Form form in new List<Form>(openForms()))
                        {
                            form.Dispose();
                        }
                        done.Set();
                    }
                });
                // There is no timeout, so a test that never returns blocks the runner.
                done.WaitOne();
            }
            if (failure != null)
            {
                // The original exception stays as the inner exception, keeping its UI-thread stack
                // trace.
                throw new Exception("UI test failed", failure);
            }
        }

        /// <summary>
        /// A copied list lets callers open or close forms while looping over the result.
        /// </summary>
        internal static IEnumerable<Form> openForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
            {
                forms.Add(form);
            }
            return forms;
        }

        /// <summary>
        /// Shows a screen in a form and lets it load.
        /// </summary>
        public static Form Show(Control screen)
        {
            Form form = new Form();
            form.ClientSize = screen.Size;
            form.Controls.Add(screen);
            form.Show();
            // Handles queued messages so the form finishes showing before the test goes on.
            Application.DoEvents();
            return form;
        }
    }

    /// <summary>
    /// Answers the next modal dialog (a message box or a dialog form): it records the dialog's
    /// texts, then clicks the button with the given text.
    /// </summary>
    public class Answer : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the thread that created it, and only while that thread
        /// pumps messages. A modal dialog's own loop does this, so ticks arrive while the dialog
        /// blocks the test code.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Forms to ignore: those open at construction plus those already answered. Construct
        /// before the code that opens the dialog.
        /// </summary>
        private readonly List<Form> before;
        public readonly List<string> Seen = new List<string>();

        public Answer(string button) : this(button, null)
        {
        }

        public Answer(string button, Action<Form> fill)
        {
            before = new List<Form>(Ui.openForms());
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Ui.openForms())
                {
                    if (before.Contains(form) || !form.Visible)
                    {
                        continue;
                    }
                    // Runs on every tick until the button is found, so it may fill the same form
                    // more than once.
                    if (fill != null)
                    {
                        fill(form);
                    }
                    System.Windows.Forms.Button target = find(form, button);
                    if (target != null)
                    {
                        // If the form's type declares a private instance field named msgbox_text,
                        // its value is recorded. Otherwise, the text of every nested control is
                        // recorded.
                        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Seen.Add(form.Text + ": " + (message != null ? message.GetValue(form) : texts(form)));
                        // Marks the form as answered so a later tick does not click it again
                        // before it closes.
                        before.Add(form);
                        target.PerformClick();
                    }
                }
            };
            timer.Start();
        }

        public string Text
        {
            // One line per answered dialog, in the order they were answered.
            get { return string.Join("\n", Seen); }
        }

        private static System.Windows.Forms.Button find(Control parent, string text)
        {
            foreach (Control control in parent.Controls)
            {
                // The ampersand marks an access key, so "&Yes" matches "Yes". The search is
                // depth-first and returns the first match.
                if (control is System.Windows.Forms.Button && control.Text.Replace("&", "") == text)
                {
                    return (System.Windows.Forms.Button)control;
                }
                System.Windows.Forms.Button found = find(control, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static string texts(Control parent)
        {
            string all = "";
            foreach (Control control in parent.Controls)
            {
                // For a form holding a label "Save?" and a button "OK", this gives "Save? OK ".
                all += control.Text + " " + texts(control);
            }
            return all;
        }

        /// <summary>
        /// Until this runs, the timer keeps answering every new dialog, so create it in a using
        /// block.
        /// </summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Reaches a screen's controls and handlers as the user's clicks do.
    /// </summary>
    public static class Screen
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object owner, string name)
        {
            // GetField on a derived type does not return private fields of its bases, so each type
            // is asked in turn, starting with the most derived.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, All | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    // Throws InvalidCastException if the field's value is not a T.
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] arguments)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                // Overloads declared in the same type make GetMethod throw
                // AmbiguousMatchException. Exceptions from the invoked method arrive wrapped in
                // TargetInvocationException.
                MethodInfo method = type.GetMethod(name, All | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    return method.Invoke(owner, arguments);
                }
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Clicks a tool bar button.
        /// </summary>
        public static void Click(ToolBar toolBar, ToolBarButton button)
        {
            // Invoking the protected handler raises ButtonClick as a real click would.
            Call(toolBar, "OnButtonClick", new ToolBarButtonClickEventArgs(button));
            Application.DoEvents();
        }
    }

    /// <summary>
    /// A copy of the new database for one test.
    /// </summary>
    public static class TestDatabase
    {
        public static string Fresh()
        {
            // A new folder on each call keeps tests from sharing a file. Nothing here deletes it.
            string folder = Path.Combine(Path.GetTempPath(), "ctf-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "school.xml");
            // The source is the Data folder beside the test assembly. File.Copy throws if that
            // file is missing.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "school.xml"), file);
            Database.FileName = file;
            return folder;
        }

        /// <summary>
        /// Reads the database file again, as a new start of the program would.
        /// </summary>
        public static void Reload()
        {
            // The stored value is unchanged, so any effect comes from the setter itself.
            Database.FileName = Database.FileName;
        }

        /// <summary>
        /// Sets a column of the first row of a table and saves the database.
        /// </summary>
        public static void Set(string table, string column, object value)
        {
            // Only row 0 is changed, and an empty table throws.
            Database.Table(table).Rows[0][column] = value;
            Database.Commit();
        }
    }
}

namespace SYMETRO.Tests
{
    /// <summary>
    /// The school's pupils for a test.
    /// </summary>
    public static class Pupils
    {
        /// <summary>
        /// Adds a pupil admitted two years ago with the given status (a leaver left today) and
        /// saves the database.
        /// </summary>
        public static System.Data.DataRow Add(string upn, string surname, string status)
        {
            // The new row has the table's columns but stays outside the table until Rows.Add.
            System.Data.DataRow pupil = Database.Table("Pupil").NewRow();
            pupil["UPN"] = upn;
            pupil["Surname"] = surname;
            pupil["Forename"] = "Sam";
            pupil["DOB"] = new DateTime(2015, 3, 4);
            pupil["Gender"] = "F";
            pupil["Status"] = status;
            pupil["AdmissionDate"] = DateTime.Today.AddYears(-2);
            // Other statuses keep the column's default leaving date.
            if (status == "Left")
            {
                pupil["LeavingDate"] = DateTime.Today;
            }
            Database.Table("Pupil").Rows.Add(pupil);
            Database.Commit();
            return pupil;
        }

        /// <summary>
        /// Records the school a pupil goes to next.
        /// </summary>
        public static void GoesTo(System.Data.DataRow pupil, string lea, string estab, string name)
        {
            // Values are matched by position, so they must follow the NextSchool column order. The
            // last value is the date a week from today.
            Database.Table("NextSchool").Rows.Add(pupil["PersonID"], lea, estab, name, DateTime.Today.AddDays(7));
            Database.Commit();
        }
    }
}

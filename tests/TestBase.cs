/*
 * Base class giving each test a fresh SettingsManager and a new temp folder as its current
 * directory. The manager and the log use relative paths, and that folder holds them. Parallel runs
 * are disabled at the assembly level because the current directory is shared by the whole process.
 * Dialogs captures and closes the dialogs a call opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EETTestClient2.Tests
{
    // Each test works in a new temp folder, as the program works in its own folder.
    public abstract class TestBase : IDisposable
    {
        private readonly string previousFolder = Directory.GetCurrentDirectory();
        protected readonly SettingsManager manager = new SettingsManager();

        protected TestBase()
        {
            string folder = Path.Combine(Path.GetTempPath(), "eet-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            // The old folder is restored so later tests start from it. The temp folder is not
            // deleted.
            Directory.SetCurrentDirectory(previousFolder);
        }

        protected string Log()
        {
            return File.Exists("Logfile.txt") ? File.ReadAllText("Logfile.txt") : "";
        }

        // Runs the call and returns the captions of the dialogs it showed, closing each one.
        protected static List<string> Dialogs(Action call)
        {
            var captions = new List<string>();
            // This WinForms timer ticks through the calling thread's message loop. A modal dialog
            // runs such a loop, so ticks happen while the call is blocked, and each tick records
            // and closes the open forms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The list is copied first because closing a form changes OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    captions.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                // The timer is disposed even on an exception, so it cannot tick into later tests.
                timer.Dispose();
            }
            return captions;
        }
    }
}

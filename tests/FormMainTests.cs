/*
 * Drives the main form through xunit tests as a user would: each test gets a fresh, shown form and
 * its own temporary directory, and Dispose removes both. Browse sets the form's private open-file
 * dialog by reflection and raises its FileOk, so the form's own handler fills the path box and
 * enables Convert. Boxes runs an action while a timer collects and closes every form other than
 * the main one, so modal message boxes neither block a test nor go unseen. Tests then check the
 * captions shown and the bytes left on disk.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AuditExportFormatter.Tests
{
    // One class only: xunit runs classes in parallel, and their message boxes would cross.
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new class instance for each test method, so no form state carries over
        /// between tests.
        /// </summary>
        readonly FormMain form = new FormMain();
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public FormMainTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            // The recursive flag also removes the .old backups and converted files that tests
            // leave behind.
            Directory.Delete(dir, true);
        }

        Control Control(string name)
        {
            // The string indexer searches only the form's direct children by Name and yields null
            // when none matches.
            return form.Controls[name];
        }

        // Confirms a file in the form's dialog as the user does: the dialog raises FileOk.
        void Browse(string path)
        {
            // GetField returns null if no such private field exists, and GetValue on that null
            // then throws.
            var dialog = (OpenFileDialog)typeof(FormMain).GetField("openFileDialogNAVXML", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            dialog.FileName = path;
            // OnFileOk is protected, so it is called by reflection; a fresh CancelEventArgs is
            // uncancelled, as if the user pressed Open.
            typeof(FileDialog).GetMethod("OnFileOk", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { new CancelEventArgs() });
        }

        // Runs the action and returns the caption of each message box it shows, closing them.
        List<string> Boxes(Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, and a modal message box keeps pumping
            // messages, so a tick can close the box while action() is still blocked inside it.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies first, because closing a form changes OpenForms during the
                    // loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                // The using block disposes the timer once action returns, so only boxes shown
                // during the call are captured.
                action();
            }
            return captions;
        }

        string Write(string name, string xml, Encoding encoding)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, xml, encoding);
            return path;
        }

        [Fact]
        public void BrowsePutsPathInBoxAndEnablesConvert()
        {
            string path = Path.Combine(dir, "a.xml");
            Assert.False(Control("buttonConvert").Enabled);

            Browse(path);

            Assert.Equal(path, Control("textBoxXMLPath").Text);
            Assert.True(Control("buttonConvert").Enabled);
        }

        [Fact]
        public void ConvertCutsLongValuesAndWritesUtf8WithoutBom()
        {
            // 30 'Á' plus 25 'b' makes 55 characters, and three leading spaces precede them in the
            // XML; the expected value is the first 50 characters (30 'Á', 20 'b'), so the spaces
            // are trimmed and the cut counts characters, not bytes.
            string longNev = new string('Á', 30) + new string('b', 25);
            // 15 'ő' plus 10 'c' is 25 characters; the expected value keeps the first 20 (15 'ő',
            // 5 'c').
            string longPuAzo = new string('ő', 15) + new string('c', 10);
            string xml = "<?xml version=\"1.0\" encoding=\"windows-1250\"?>\n<Adatok><Szamlaszamok>" +
                "<Szamlaszam><Nev>   " + longNev + "</Nev></Szamlaszam><Szamlaszam><Nev>Rövid</Nev></Szamlaszam>" +
                "</Szamlaszamok><FkTetelek><Tet><PuAzo>" + longPuAzo + "</PuAzo></Tet><Tet><PuAzo>PU1</PuAzo></Tet></FkTetelek></Adatok>";
            string path = Write("export.xml", xml, Encoding.GetEncoding(1250));
            byte[] original = File.ReadAllBytes(path);
            // This stale backup must be replaced by the exact original bytes, as checked below.
            File.WriteAllText(path + ".old", "older backup");
            Browse(path);

            List<string> captions = Boxes(() => ((Button)Control("buttonConvert")).PerformClick());

            Assert.Equal(new[] { "Információ" }, captions);
            Assert.Equal(original, File.ReadAllBytes(path + ".old"));
            byte[] result = File.ReadAllBytes(path);
            // 0xEF is the first byte of the UTF-8 byte order mark.
            Assert.NotEqual(0xEF, result[0]);
            string text = new UTF8Encoding(false).GetString(result);
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", text);
            Assert.Contains("<Nev>" + longNev.Substring(0, 50) + "</Nev>", text);
            Assert.Contains("<Nev>Rövid</Nev>", text);
            Assert.Contains("<PuAzo>" + longPuAzo.Substring(0, 20) + "</PuAzo>", text);
            Assert.Contains("<PuAzo>PU1</PuAzo>", text);
        }

        [Fact]
        public void ConvertFailsAndLeavesFileWhenElementIsMissing()
        {
            // The file has no FkTetelek element, so conversion must fail.
            string path = Write("nofk.xml", "<Adatok><Szamlaszamok><Szamlaszam><Nev>x</Nev></Szamlaszam></Szamlaszamok></Adatok>", Encoding.UTF8);
            byte[] original = File.ReadAllBytes(path);
            Browse(path);

            List<string> captions = Boxes(() => ((Button)Control("buttonConvert")).PerformClick());

            Assert.Equal(new[] { "Hiba", "Hiba" }, captions);
            Assert.Equal(original, File.ReadAllBytes(path));
        }

        [Fact]
        public void ConvertFailsAndLeavesFileWhenOldBackupCannotBeDeleted()
        {
            string path = Write("locked.xml", "<Adatok><Szamlaszamok/><FkTetelek/></Adatok>", Encoding.UTF8);
            byte[] original = File.ReadAllBytes(path);
            File.WriteAllText(path + ".old", "<Adatok><Szamlaszamok/><FkTetelek/><Regi/></Adatok>");
            Browse(path);

            List<string> captions;
            // Mono deletes read-only and open files alike; the immutable flag keeps the stale backup.
            Process.Start("chattr", "+i " + path + ".old").WaitForExit();
            try
            {
                captions = Boxes(() => ((Button)Control("buttonConvert")).PerformClick());
            }
            finally
            {
                // Done in finally so the flag is cleared even if Boxes throws, letting Dispose
                // delete the directory.
                Process.Start("chattr", "-i " + path + ".old").WaitForExit();
            }

            // Two error boxes and an untouched source show the failure stops before the file is
            // overwritten.
            Assert.Equal(new[] { "Hiba", "Hiba" }, captions);
            Assert.Equal(original, File.ReadAllBytes(path));
        }

        [Theory]
        [InlineData("<Adatok xmlns=\"http://www.w3.org/2001/XMLSchema\"/>", true)]
        [InlineData("<Adatok/>", false)]
        [InlineData("not xml", false)]
        public void NAVXMLValidEnablesConvertOnlyForSchemaNamespace(string xml, bool valid)
        {
            string path = Write("check.xml", xml, Encoding.UTF8);

            // Called directly rather than through Browse, so Convert is enabled only by this
            // check.
            List<string> captions = Boxes(() => form.NAVXMLValid(path));

            Assert.Equal(valid ? new string[0] : new[] { "Hiba" }, captions);
            Assert.Equal(valid, Control("buttonConvert").Enabled);
        }
    }
}

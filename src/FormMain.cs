/*
 * Lets the user pick an XML export file and rewrites it in place so over-long fields fit. The file
 * dialog's FileOk handler shows the chosen path and enables the convert button. The convert button
 * passes the dialog's FileName to XMLMod. XMLMod copies the file to a ".old" backup, loads that
 * backup and truncates Nev values to 50 and PuAzo values to 20 characters. It then saves the
 * result over the original path and reports success or failure in a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Text;

namespace AuditExportFormatter
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// XML módosítása a formai előírásoknak megfelelően
        /// </summary>
        /// <param name="fileName">Tallózott xml fájl</param>
        public void XMLMod(string fileName)
        {
            bool isConvertOK = true;
            try
            {
                // Meglévő régi backup fájl törlése, ha létezik
                if (File.Exists(fileName + ".old"))
                {
                    // File.Copy without an overwrite flag throws if the target exists, so an
                    // earlier backup is removed first.
                    File.Delete(fileName + ".old");
                }

                // eredeti fájl backup
                if (File.Exists(fileName) && !File.Exists(fileName + ".old"))
                {
                    // If the original file does not exist, no backup is made, and the later load
                    // of the ".old" file throws and is reported as a failure.
                    File.Copy(fileName, fileName + ".old");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                isConvertOK = false;
            }

            try
            {
                // Without a fresh backup the .old is stale, and loading it would overwrite the original.
                if (!isConvertOK)
                {
                    // The finally block still runs after this return, so a backup error is
                    // followed by the failure message.
                    return;
                }

                // Backup fájl betöltése
                XDocument xDoc = XDocument.Load(fileName + ".old", LoadOptions.PreserveWhitespace);
                // Sets the declaration's encoding to utf-8 to match the UTF8Encoding the writer
                // below uses.
                xDoc.Declaration = new XDeclaration("1.0", "utf-8", null);

                // A missing Adatok or Szamlaszamok element, or a Szamlaszam without Nev, throws a
                // NullReferenceException, which the catch reports as a failure.
                foreach (XElement item in from item in xDoc.Element("Adatok").Element("Szamlaszamok").Elements("Szamlaszam") select item)
                {
                    // The length test uses the untrimmed value, but the cut applies to the trimmed
                    // one. For example, 55 characters with 3 trailing spaces trims to 52 and is
                    // cut to 50. 51 characters with 2 trailing spaces trims to 49 and is kept
                    // whole.
                    if (item.Element("Nev").Value.Length > 50)
                    {
                        string nev = item.Element("Nev").Value.Trim();
                        item.Element("Nev").Value = nev.Substring(0, Math.Min(nev.Length, 50));
                    }
                }

                foreach (XElement item in from item in xDoc.Element("Adatok").Element("FkTetelek").Elements("Tet") select item)
                {
                    if (item.Element("PuAzo").Value.Length > 20)
                    {
                        string puAzo = item.Element("PuAzo").Value.Trim();
                        item.Element("PuAzo").Value = puAzo.Substring(0, Math.Min(puAzo.Length, 20));
                    }
                }

                // Állomány felülírása utf-8 kódolás nélkül BOM-mal
                using (XmlTextWriter writer = new XmlTextWriter(fileName, new UTF8Encoding(false)))
                {                 
                    // UTF8Encoding(false) writes no byte-order mark.
                    xDoc.Save(writer);                                       
                }                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                isConvertOK = false;
            }
            finally
            {
                if (isConvertOK)
                {
                    MessageBox.Show("A konvertálás sikeres!", "Információ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("A konvertálás sikertelen!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // Kitallózott fájl érvényessége
        public void NAVXMLValid(string fileName)
        {
            try
            {
                // Any load or parse error lands in the catch below and leaves the convert button
                // unchanged.
                XElement xElement = XElement.Load(fileName);
                XNamespace nav = "http://www.w3.org/2001/XMLSchema";
                // Enables conversion only when the root's default namespace equals the XML Schema
                // namespace.
                if (xElement.GetDefaultNamespace() != nav)
                {
                    MessageBox.Show("A kiválasztott állomány nem felel meg az Audit export formai előírásainak!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    buttonConvert.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("A kiválasztott állomány nem felel meg az Audit export formai előírásainak: " + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The result is ignored because the FileOk handler does the work only when the user
            // confirms a file.
            openFileDialogNAVXML.ShowDialog();
        }

        private void buttonConvert_Click(object sender, EventArgs e)
        {
            XMLMod(openFileDialogNAVXML.FileName);
        }

        private void openFileDialogNAVXML_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            textBoxXMLPath.Text = openFileDialogNAVXML.FileName;
            // Enables conversion for any file the dialog accepts, with no content check here.
            buttonConvert.Enabled = true;
        }

        class Utf8StringWriter : StringWriter // https://stackoverflow.com/questions/4155877/getting-xdocument-to-load-with-xmldeclaration-specifying-encoding-as-utf-8
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}

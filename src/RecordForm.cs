/*
 * Maintains rows of a Mail table through a Windows Forms screen: a filtered grid on the left lists
 * addresses, and the detail box on the right shows, adds, updates or deletes one row over OleDb. A
 * grid click stores the row key in siraNo and loads that row into the text boxes through
 * verGoster, and Güncelle and Sil act only on that stored key. The Ekle and Güncelle buttons are
 * two-step toggles whose current caption decides the step. formGoster unlocks the edit boxes while
 * the other buttons and the grid are disabled. Every handler catches its own exceptions and passes
 * the message and stack trace to ErrorReporter.Report, and a test button sends one HTML message
 * using the typed server settings.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web.Services;

/// <summary>
/// Apart from siraNo, all state lives in the controls, and button captions double as mode flags, so
/// changing a caption string changes which branch a handler takes.
/// </summary>
public sealed class RecordForm : Form
{
    #region "Değişkenler"

    /// <summary>
    /// Key of the selected Mail row, kept as text. It is set by grid clicks and cleared by Cancel
    /// and Delete.
    /// </summary>
    string siraNo = string.Empty;

    #endregion

    #region "Kontroller"

    private IContainer components;
    private GroupBox grpListe;
    private DataGridView dgMail;
    private TextBox txtCari;
    private Label lblCari;
    private GroupBox grpDetay;
    private TextBox txtSifre;
    private Label lblSifre;
    private TextBox txtMailAdi;
    private Label lblMailAdi;
    private TextBox txtSSL;
    private Label lblSSL;
    private TextBox txtImza;
    private Label lblImza;
    private TextBox txtPortNo;
    private Label lblPortNo;
    private TextBox txtSunucuAdresi;
    private Label lblSunucuAdresi;
    private Button btnSil;
    private Button btnGuncelle;
    private Button btnDuzenle;
    private TextBox txtCariAdi;
    private Label lblCariAdi;
    private Button btnIptal;
    private CheckBox chkAktivMail;
    private Button btnOrnek;
    private Button btnMailTest;

    #endregion

    #region "Kurucu"

    /// <summary>
    /// Only builds the controls; the grid is filled later by the Load handler.
    /// </summary>
    public RecordForm()
    {
        InitializeComponent();
    }

    #endregion

    #region "Form Yükleme"

    /// <summary>
    /// Wired to Load in InitializeComponent. The filter box is empty at this point, so the pattern
    /// is '%%', which lists every row whose ePosta is not null.
    /// </summary>
    private void Mail_Load(object sender, EventArgs e)
    {
        try
        {
            gridListele();
        }
        catch (Exception hata)
        {
            // Report receives the message with the stack trace, the form caption and the current
            // time as text, and the form stays open.
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Grid Listeleme"

    /// <summary>
    /// Reloads the grid from the Mail table, filtered by the text in txtCari as a substring match
    /// and sorted by address. It is called on load, on every change to txtCari, and after an add,
    /// update or delete. Each call builds a new DataSet and replaces the DataSource, so the grid
    /// selection is lost but siraNo keeps its value.
    /// </summary>
    private void gridListele()
    {
        try
        {
            DataSet ds;
            // The adapter's Fill opens and closes this connection by itself, so no Open call is
            // made here.
            OleDbConnection baglanti = new OleDbConnection(ConnectionSettings.ConnectionString);
            string sql = "SELECT sNo, ePosta FROM Mail WHERE ePosta LIKE ?" + " ORDER BY ePosta ASC";
            OleDbDataAdapter dataadaptörüm = new OleDbDataAdapter(sql, baglanti);
            // OleDb binds by position to the ? marker, so @ara is only a label. The text is
            // wrapped in % on both sides, so typing ali gives %ali% and matches any address
            // containing ali.
            dataadaptörüm.SelectCommand.Parameters.AddWithValue("@ara", "%" + txtCari.Text + "%");
            ds = new DataSet();
            dataadaptörüm.Fill(ds, "Mail");
            dgMail.DataSource = ds.Tables[0];
            // Column 0 is sNo. It stays in the table but is hidden, and select and
            // cellDoubleClick read the key from Cells[0], so sNo must stay first in the SELECT
            // list.
            dgMail.Columns[0].Visible = false;
            // Only the address column stays visible, under this header.
            dgMail.Columns[1].HeaderText = "Müşteri Tanımı";
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Grid Seçilen Satır"

    private void select(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            // Cells[0] is the hidden sNo column, turned into text; verGoster passes this text back
            // as the query parameter.
            siraNo = dgMail.Rows[e.RowIndex].Cells[0].Value.ToString();
            verGoster(siraNo);
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }
    #endregion

    #region "Ver Göster"

    /// <summary>
    /// Reads the Mail row with the given key and copies its columns into the detail boxes. The loop
    /// writes the boxes for each returned row, so with duplicate keys the last row wins, and with
    /// no match the boxes keep their earlier content.
    /// </summary>
    private void verGoster(string siraNo)
    {
        try
        {
            OleDbDataReader dr;
            using OleDbConnection baglanti = new OleDbConnection(ConnectionSettings.ConnectionString);
            baglanti.Open();
            string sql = "SELECT * FROM Mail WHERE sNo=?";
            OleDbCommand komut = new OleDbCommand(sql, baglanti);
            komut.Parameters.AddWithValue("@sNo", siraNo);
            dr = komut.ExecuteReader();
            while (dr.Read())
            {
                txtMailAdi.Text = dr["ePosta"].ToString();
                txtSifre.Text = dr["Sifre"].ToString();
                txtImza.Text = dr["Imza"].ToString();
                // These column names come from StringTable lookups. A name missing from the row
                // makes the reader's indexer throw, so the boxes after it are not filled.
                txtSSL.Text = dr[StringTable.Get(-1753427686)].ToString();
                txtSunucuAdresi.Text = dr[StringTable.Get(-1753421171)].ToString();
                txtPortNo.Text = dr[StringTable.Get(-1753421184)].ToString();
                // The value is turned into text and parsed, so it must read True or False in any
                // case. An empty or null value throws and leaves txtCariAdi unfilled.
                chkAktivMail.Checked = Convert.ToBoolean(dr[StringTable.Get(-1753421161)].ToString());
                txtCariAdi.Text = dr[StringTable.Get(-1753427380)].ToString();
            }
            baglanti.Close();
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Cell Double Click"

    /// <summary>
    /// Only records the key and does not load the row. A double click also raises CellClick first,
    /// so select has normally already stored the same key and filled the boxes.
    /// </summary>
    private void cellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            siraNo = dgMail.Rows[e.RowIndex].Cells[0].Value.ToString();
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }
    #endregion

    #region "Click Duzenle"

    /// <summary>
    /// Two-step handler keyed on btnDuzenle's caption. Ekle opens an empty edit form, and Kaydet
    /// checks the required boxes and inserts. During the Kaydet step, Güncelle, Sil and the grid
    /// are disabled so siraNo cannot change; a successful save or iptalClick restores them.
    /// </summary>
    private void duzenleClick(object sender, EventArgs e)
    {
        try
        {
            if (btnDuzenle.Text == "Ekle")
            {
                formGoster(true);
                // siraNo is not touched, so the row selected before Ekle is still the target of
                // Güncelle and Sil after the save.
                verTemizle();
                btnDuzenle.Text = "Kaydet";
                btnGuncelle.Enabled = false;
                btnSil.Enabled = false;
                dgMail.Enabled = false;
            }
            else if (btnDuzenle.Text == "Kaydet")
            {
                // Only these four boxes are required; Imza, txtSSL, txtCariAdi and the checkbox
                // may be left empty or unticked.
                if (txtMailAdi.Text != string.Empty && txtSifre.Text != string.Empty && txtSunucuAdresi.Text != string.Empty && txtPortNo.Text != string.Empty)
                {
                    if (!kayitEt())
                    {
                        return;
                    }
                    // Reloading first shows the new row; the boxes are then locked but keep the
                    // saved values.
                    gridListele();
                    formGoster(false);

                    btnDuzenle.Text = "Ekle";

                    btnGuncelle.Enabled = true;
                    btnSil.Enabled = true;
                    dgMail.Enabled = true;
                }
                else
                {
                    // Nothing is written, and the form stays in the Kaydet step.
                    MessageBox.Show("Lütfen E-Posta Adı, Şifre, Sunucu Adresi, Port Numarası Boş Geçmeyiniz", "Hatalı Parametre", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Verileri Temizle"

    /// <summary>
    /// Empties every detail box and unticks the checkbox. It leaves the enabled state to
    /// formGoster, so each caller sets that itself.
    /// </summary>
    private void verTemizle()
    {
        try
        {
            txtMailAdi.Text = string.Empty;
            txtSifre.Text = string.Empty;
            txtImza.Text = string.Empty;
            txtSSL.Text = string.Empty;
            txtSunucuAdresi.Text = string.Empty;
            txtPortNo.Text = string.Empty;
            txtCariAdi.Text = string.Empty;
            chkAktivMail.Checked = false;
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Click Kaydet"

    /// <summary>
    /// Inserts one Mail row from the detail boxes. It returns true only after ExecuteNonQuery
    /// completes and the success message is shown. The statement text is built from StringTable
    /// entries around TableNames.Mail. Its ? markers are filled in the order the parameters are
    /// added below, because OleDb binds by position and not by the @ names.
    /// </summary>
    private bool kayitEt()
    {
        try
        {
            OleDbCommand cmd;
            using OleDbConnection Cnn = new OleDbConnection(ConnectionSettings.ConnectionString);
            string SqlStr = StringTable.Get(-1753446207) + TableNames.Mail + StringTable.Get(-1753446237);
            Cnn.Open();
            cmd = new OleDbCommand(SqlStr, Cnn);
            // The declared size caps the text sent, so a 40-character value in a size-30 parameter
            // is cut to its first 30 characters.
            cmd.Parameters.Add("@ePosta", OleDbType.VarChar, 30);
            cmd.Parameters["@ePosta"].Value = txtMailAdi.Text;
            cmd.Parameters.Add("@Sifre", OleDbType.VarChar, 30);
            cmd.Parameters["@Sifre"].Value = txtSifre.Text;
            cmd.Parameters.Add("@Imza", OleDbType.VarChar, 50);
            cmd.Parameters["@Imza"].Value = txtImza.Text;
            cmd.Parameters.Add("@SunucuAdresi", OleDbType.VarChar, 30);
            cmd.Parameters["@SunucuAdresi"].Value = txtSSL.Text;
            cmd.Parameters.Add("@PortNo", OleDbType.VarChar, 30);
            cmd.Parameters["@PortNo"].Value = txtSunucuAdresi.Text;
            cmd.Parameters.Add("@SSL", OleDbType.Numeric);
            // An empty box becomes 0. Non-numeric text makes Convert.ToInt32 throw, so no row is
            // written and the success message is skipped. kayitEt reports its own exceptions and
            // returns false, so duzenleClick stays in add mode with the typed values.
            if (txtPortNo.Text == String.Empty)
            {
                cmd.Parameters["@SSL"].Value = 0;
            }
            else
            {
                cmd.Parameters["@SSL"].Value = Convert.ToInt32(txtPortNo.Text);
            }
            cmd.Parameters.Add("@MailDurumu", OleDbType.Boolean);
            cmd.Parameters["@MailDurumu"].Value = chkAktivMail.Checked;
            // This parameter's name is built from a StringTable entry plus TableNames.Mail. The
            // two lookups below must build the identical string, or the indexer finds no parameter
            // and throws.
            cmd.Parameters.Add(StringTable.Get(-1753429336) + TableNames.Mail, OleDbType.Numeric);
            if (txtCariAdi.Text == String.Empty)
            {
                cmd.Parameters[StringTable.Get(-1753429336) + TableNames.Mail].Value = 0;
            }
            else
            {
                // As with the value above, 12 is stored as 12, while non-numeric text throws and
                // no row is inserted.
                cmd.Parameters[StringTable.Get(-1753429336) + TableNames.Mail].Value = Convert.ToInt32(txtCariAdi.Text);
            }
            cmd.CommandText = SqlStr;
            cmd.ExecuteNonQuery();
            Cnn.Close();
            MessageBox.Show("Kayıt Gerçekleştirildi.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
            return false;
        }
    }

    #endregion

    #region "Form Göster"

    /// <summary>
    /// Enables or disables the seven detail boxes and the checkbox together. The buttons and the
    /// grid are set by the callers, and this method leaves the sample and test buttons alone.
    /// </summary>
    private void formGoster(bool durum)
    {
        try
        {
            txtMailAdi.Enabled = durum;
            txtSifre.Enabled = durum;
            txtImza.Enabled = durum;
            txtSunucuAdresi.Enabled = durum;
            txtPortNo.Enabled = durum;
            txtSSL.Enabled = durum;
            txtCariAdi.Enabled = durum;
            chkAktivMail.Enabled = durum;
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }
    #endregion

    #region "Click Iptal"

    /// <summary>
    /// Returns the form to its idle state from any step. Both toggle captions are reset, the key is
    /// cleared, the boxes are locked and emptied, and every edit button and the grid are enabled
    /// again.
    /// </summary>
    private void iptalClick(object sender, EventArgs e)
    {
        try
        {
            btnDuzenle.Text = "Ekle";
            btnGuncelle.Text = "Güncelle";
            siraNo = string.Empty;
            formGoster(false);
            verTemizle();
            btnSil.Enabled = true;
            btnDuzenle.Enabled = true;
            btnGuncelle.Enabled = true;
            dgMail.Enabled = true;
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Click Guncelle"

    /// <summary>
    /// Follows the same two-step pattern as duzenleClick, but on btnGuncelle. The first press
    /// unlocks the boxes for the selected row and sets the caption to a StringTable text. The
    /// second press is recognised by comparing against that same entry; it checks the required
    /// boxes and calls guncelle.
    /// </summary>
    private void guncelleClick(object sender, EventArgs e)
    {
        try
        {
            // An empty siraNo means no row has been selected since load, the last Cancel or the
            // last Delete.
            if (siraNo != string.Empty)
            {
                if (btnGuncelle.Text == "Güncelle")
                {
                    formGoster(true);
                    btnGuncelle.Text = StringTable.Get(-1753428350);
                    btnDuzenle.Enabled = false;
                    btnSil.Enabled = false;
                    dgMail.Enabled = false;
                }
                else if (btnGuncelle.Text == StringTable.Get(-1753428350))
                {
                    if (txtMailAdi.Text != string.Empty && txtSifre.Text != string.Empty && txtSunucuAdresi.Text != string.Empty && txtPortNo.Text != string.Empty)
                    {
                        if (!guncelle())
                        {
                            // guncelle has already reported the error, so the edit step stays open
                            // with the typed values.
                            return;
                        }
                        // The grid is reloaded so an edited address shows in the list; the boxes
                        // are then locked again.
                        gridListele();
                        formGoster(false);

                        btnGuncelle.Text = "Güncelle";

                        btnDuzenle.Enabled = true;
                        btnSil.Enabled = true;
                        dgMail.Enabled = true;
                    }
                    else
                    {
                        MessageBox.Show("Lütfen E-Posta Adı, Şifre, Sunucu Adresi, Port Numarası Boş Geçmeyiniz", "Hatalı Parametre", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // Shown when no row is selected; no edit step is started.
                MessageBox.Show(StringTable.Get(-1753445414), StringTable.Get(-1753425676), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Güncelle"

    /// <summary>
    /// Updates the selected row with the detail box values. The statement is a StringTable prefix
    /// followed by siraNo and a closing quote, so the key sits in the SQL text as a quoted literal.
    /// The other values go through positional parameters in the order they are added.
    /// </summary>
    private bool guncelle()
    {
        try
        {
            using OleDbConnection Cnn = new OleDbConnection(ConnectionSettings.ConnectionString);
            string SqlStr = StringTable.Get(-1753445381) + siraNo + "'";
            Cnn.Open();
            OleDbCommand cmd = new OleDbCommand(SqlStr, Cnn);
            cmd.Parameters.Add("@ePosta", OleDbType.VarChar);
            cmd.Parameters["@ePosta"].Value = txtMailAdi.Text;
            cmd.Parameters.Add("@Sifre", OleDbType.VarChar);
            cmd.Parameters["@Sifre"].Value = txtSifre.Text;
            cmd.Parameters.Add("@Imza", OleDbType.VarChar);
            cmd.Parameters["@Imza"].Value = txtImza.Text;
            cmd.Parameters.Add("@SunucuAdresi", OleDbType.VarChar);
            cmd.Parameters["@SunucuAdresi"].Value = txtSSL.Text;
            cmd.Parameters.Add("@PortNo", OleDbType.VarChar);
            cmd.Parameters["@PortNo"].Value = txtSunucuAdresi.Text;
            cmd.Parameters.Add("@SSL", OleDbType.Numeric);
            // Here the text is passed as it stands, or a StringTable value when the box is empty.
            // Conversion to Numeric happens when the command runs, so non-numeric text fails at
            // ExecuteNonQuery and guncelle returns false.
            if (txtPortNo.Text == String.Empty)
            {
                cmd.Parameters["@SSL"].Value = StringTable.Get(-1753421535);
            }
            else
            {
                cmd.Parameters["@SSL"].Value = txtPortNo.Text;
            }
            cmd.Parameters.Add("@MailDurumu", OleDbType.Boolean);
            cmd.Parameters["@MailDurumu"].Value = chkAktivMail.Checked;
            cmd.Parameters.Add(StringTable.Get(-1753419105), OleDbType.Numeric);
            if (txtCariAdi.Text == String.Empty)
            {
                cmd.Parameters[StringTable.Get(-1753419105)].Value = StringTable.Get(-1753421535);
            }
            else
            {
                cmd.Parameters[StringTable.Get(-1753419105)].Value = txtCariAdi.Text;
            }
            cmd.CommandText = SqlStr;
            cmd.ExecuteNonQuery();
            Cnn.Close();
            MessageBox.Show("Kayıt Gerçekleştirildi.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
            return false;
        }
    }

    #endregion

    #region "Click Sil"

    /// <summary>
    /// Asks for confirmation before deleting the row held in siraNo; Cancel changes nothing. The
    /// detail boxes are not cleared afterwards and still show the deleted row's values.
    /// </summary>
    private void silClick(object sender, EventArgs e)
    {
        try
        {
            if (siraNo != string.Empty)
            {
                DialogResult sonuc = MessageBox.Show(StringTable.Get(-1753445871), StringTable.Get(-1753431556), MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (sonuc == DialogResult.OK)
                {
                    sil();
                    // The grid is reloaded so the deleted row disappears. Once the row is deleted,
                    // sil has cleared siraNo, so Güncelle and Sil ask for a row again.
                    gridListele();
                }
            }
            else
            {
                MessageBox.Show(StringTable.Get(-1753445758), StringTable.Get(-1753425676), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Sil"

    /// <summary>
    /// Deletes the row whose key is in siraNo, quoting the key into the StringTable statement as
    /// guncelle does. siraNo is cleared only after ExecuteNonQuery returns, so a failed delete
    /// keeps the key, is reported, and skips the success message.
    /// </summary>
    private void sil()
    {
        try
        {
            using OleDbConnection Cnn = new OleDbConnection(ConnectionSettings.ConnectionString);
            string SqlStr = StringTable.Get(-1753445728) + siraNo + "'";
            Cnn.Open();
            OleDbCommand cmd = new OleDbCommand(SqlStr, Cnn);
            cmd.CommandText = SqlStr;
            cmd.ExecuteNonQuery();
            siraNo = string.Empty;
            Cnn.Close();
            MessageBox.Show("Kayıt Gerçekleştirildi.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Metin Kutusu Değiştiğinde"

    /// <summary>
    /// TextChanged handler of txtCari. Each keystroke reruns the query on a new connection, so the
    /// list narrows as the filter text grows.
    /// </summary>
    private void metinTextfieldDegisim(object sender, EventArgs e)
    {
        try
        {
            gridListele();
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }
    #endregion

    #region "Görüntülerden Örnek Ver"

    //Ayarlarda Kullanılacak olan örnekler buraya Gördüntü Olarak Atanmıştır.

    private void ornekVer(object sender, EventArgs e)
    {
        // Fills the boxes with sample settings without enabling them or changing siraNo. The 587
        // and 0 values are numeric, so saving them passes the Convert.ToInt32 steps in kayitEt.
        try
        {
            txtMailAdi.Text = "ornk@example.com";
            txtSifre.Text = "ornk123456";
            txtSunucuAdresi.Text = "smtp.example.com";
            txtPortNo.Text = "587";
            txtImza.Text = "Ornk";
            txtSSL.Text = "0";
            txtCariAdi.Text = "0";
            chkAktivMail.Checked = true;
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
        }
    }

    #endregion

    #region "Mail Test Gönderim"
    /// <summary>
    /// Sends one HTML message from the typed address to the same address, using the host, port,
    /// password and signature in the boxes. The checkbox, not txtSSL, turns SSL on. It uses
    /// whatever the boxes show, saved or not, and does not touch the database.
    /// </summary>
    private void mailTestGonderim(object sender, EventArgs e)
    {
        try
        {
            using MailMessage oMsj = new MailMessage();
            oMsj.IsBodyHtml = true;
            oMsj.Priority = MailPriority.Normal;
            // MailAddress throws on an empty or malformed address, which lands in the same catch
            // before any connection is made.
            oMsj.From = new MailAddress(txtMailAdi.Text, txtImza.Text);
            oMsj.To.Add(txtMailAdi.Text);
            oMsj.Subject = "Toplu Email'e PELVALIN Grup Hoşgeldiniz";
            oMsj.Body = "<strong>" + "Değerli Kullanıcı" + "</strong><br>" + txtMailAdi.Text + "<strong>" + " adresinden, " + "</strong>" + "&nbsp;" + txtImza.Text + " " + "&nbsp;" + "imzasıyla Toplu Email'e bir mesaj geldi." + "<br>" + "Tarih :" + DateTime.Now.ToLongDateString() + "<br>" + "Saat :" + DateTime.Now.ToShortTimeString() + "<br>" + "Teknik Özellikleri Karşılıyor";
            using SmtpClient smtp = new SmtpClient();
            // For example, 587 gives port 587; empty or non-numeric text throws before anything is
            // sent.
            smtp.Port = Convert.ToInt32(txtPortNo.Text);
            smtp.Host = txtSunucuAdresi.Text;
            smtp.EnableSsl = chkAktivMail.Checked;
            smtp.Credentials = new NetworkCredential(txtMailAdi.Text, txtSifre.Text);
            // Send is synchronous, so the form does not respond until the server accepts or
            // rejects the message.
            smtp.Send(oMsj);
            MessageBox.Show("Mail Testi Gönderimi Başarıyla Gerçekleştirildi.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        catch (Exception hata)
        {
            ErrorReporter.Report(hata.Message + Environment.NewLine + hata.StackTrace.ToString(), Text, DateTime.Now.ToString());
            // The user sees this one warning for any failure, from port parsing to a server
            // refusal, while the details go to ErrorReporter.
            MessageBox.Show("Mail Teset Gönderimi Yapılamadı. Lütfen Gerekli Alanları Kontrol Edip, Tekrar Deneyiniz.", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
    #endregion

    #region "Dispose"

    /// <summary>
    /// components is disposed only during managed disposal and only when it exists; base.Dispose
    /// then releases the form and its child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region "Form Tasarımı"

    /// <summary>
    /// Builds both group boxes and their controls, loads images and the icon from the form's
    /// resources, and wires the handlers: Load, the grid's CellClick and CellDoubleClick, the
    /// filter's TextChanged and each button's Click. The detail boxes and the checkbox start
    /// disabled, matching the idle state that iptalClick restores. The two toggle buttons start
    /// with the captions Ekle and Güncelle, which their handlers compare against.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RecordForm));
        DataGridViewCellStyle hucreStili = new DataGridViewCellStyle();
        this.grpListe = new GroupBox();
        this.btnMailTest = new Button();
        this.dgMail = new DataGridView();
        this.txtCari = new TextBox();
        this.lblCari = new Label();
        this.grpDetay = new GroupBox();
        this.btnOrnek = new Button();
        this.chkAktivMail = new CheckBox();
        this.btnIptal = new Button();
        this.txtCariAdi = new TextBox();
        this.lblCariAdi = new Label();
        this.btnSil = new Button();
        this.btnGuncelle = new Button();
        this.btnDuzenle = new Button();
        this.txtSSL = new TextBox();
        this.lblSSL = new Label();
        this.txtImza = new TextBox();
        this.lblImza = new Label();
        this.txtPortNo = new TextBox();
        this.lblPortNo = new Label();
        this.txtSunucuAdresi = new TextBox();
        this.lblSunucuAdresi = new Label();
        this.txtSifre = new TextBox();
        this.lblSifre = new Label();
        this.txtMailAdi = new TextBox();
        this.lblMailAdi = new Label();
        this.grpListe.SuspendLayout();
        ((ISupportInitialize)(this.dgMail)).BeginInit();
        this.grpDetay.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpListe
        // 
        this.grpListe.BackColor = Color.Transparent;
        this.grpListe.Controls.Add(this.btnMailTest);
        this.grpListe.Controls.Add(this.dgMail);
        this.grpListe.Controls.Add(this.txtCari);
        this.grpListe.Controls.Add(this.lblCari);
        this.grpListe.Location = new Point(12, 12);
        this.grpListe.Name = StringTable.Get(-1753431410);
        this.grpListe.Size = new Size(237, 472);
        this.grpListe.TabIndex = 0;
        this.grpListe.TabStop = false;
        this.grpListe.Text = StringTable.Get(-1753448108);
        // 
        // btnMailTest
        // 
        this.btnMailTest.BackColor = Color.Transparent;
        this.btnMailTest.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753448074));
        this.btnMailTest.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnMailTest.Font = new Font(StringTable.Get(-1753423699), 8F, FontStyle.Regular, GraphicsUnit.Point, 162);
        this.btnMailTest.Location = new Point(6, 437);
        this.btnMailTest.Name = StringTable.Get(-1753448175);
        this.btnMailTest.Size = new Size(225, 23);
        this.btnMailTest.TabIndex = 37;
        this.btnMailTest.Text = StringTable.Get(-1753448136);
        this.btnMailTest.UseVisualStyleBackColor = false;
        this.btnMailTest.Click += new EventHandler(this.mailTestGonderim);
        // 
        // dgMail
        // 
        this.dgMail.AllowUserToResizeColumns = false;
        this.dgMail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dgMail.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        this.dgMail.BackgroundColor = Color.White;
        this.dgMail.BorderStyle = BorderStyle.None;
        this.dgMail.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
        this.dgMail.ColumnHeadersHeight = 30;
        hucreStili.Alignment = DataGridViewContentAlignment.MiddleLeft;
        hucreStili.BackColor = SystemColors.Window;
        hucreStili.Font = new Font(StringTable.Get(-1753431895), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 162);
        hucreStili.ForeColor = SystemColors.ControlText;
        hucreStili.Padding = new Padding(0, 3, 0, 3);
        hucreStili.SelectionBackColor = Color.YellowGreen;
        hucreStili.SelectionForeColor = SystemColors.HighlightText;
        hucreStili.WrapMode = DataGridViewTriState.False;
        this.dgMail.DefaultCellStyle = hucreStili;
        this.dgMail.Location = new Point(6, 48);
        this.dgMail.MultiSelect = false;
        this.dgMail.Name = StringTable.Get(-1753448051);
        this.dgMail.ReadOnly = true;
        this.dgMail.RowHeadersVisible = false;
        this.dgMail.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.dgMail.Size = new Size(225, 383);
        this.dgMail.TabIndex = 36;
        this.dgMail.CellDoubleClick += new DataGridViewCellEventHandler(this.cellDoubleClick);
        this.dgMail.CellClick += new DataGridViewCellEventHandler(this.select);
        // 
        // txtCari
        // 
        this.txtCari.Location = new Point(35, 22);
        this.txtCari.Name = StringTable.Get(-1753431338);
        this.txtCari.Size = new Size(196, 20);
        this.txtCari.TabIndex = 1;
        this.txtCari.TextChanged += new EventHandler(this.metinTextfieldDegisim);
        // 
        // lblCari
        // 
        this.lblCari.AutoSize = true;
        this.lblCari.Location = new Point(6, 25);
        this.lblCari.Name = StringTable.Get(-1753430523);
        this.lblCari.Size = new Size(23, 13);
        this.lblCari.TabIndex = 0;
        this.lblCari.Text = StringTable.Get(-1753431304);
        // 
        // grpDetay
        // 
        this.grpDetay.BackColor = Color.Transparent;
        this.grpDetay.Controls.Add(this.btnOrnek);
        this.grpDetay.Controls.Add(this.chkAktivMail);
        this.grpDetay.Controls.Add(this.btnIptal);
        this.grpDetay.Controls.Add(this.txtCariAdi);
        this.grpDetay.Controls.Add(this.lblCariAdi);
        this.grpDetay.Controls.Add(this.btnSil);
        this.grpDetay.Controls.Add(this.btnGuncelle);
        this.grpDetay.Controls.Add(this.btnDuzenle);
        this.grpDetay.Controls.Add(this.txtSSL);
        this.grpDetay.Controls.Add(this.lblSSL);
        this.grpDetay.Controls.Add(this.txtImza);
        this.grpDetay.Controls.Add(this.lblImza);
        this.grpDetay.Controls.Add(this.txtPortNo);
        this.grpDetay.Controls.Add(this.lblPortNo);
        this.grpDetay.Controls.Add(this.txtSunucuAdresi);
        this.grpDetay.Controls.Add(this.lblSunucuAdresi);
        this.grpDetay.Controls.Add(this.txtSifre);
        this.grpDetay.Controls.Add(this.lblSifre);
        this.grpDetay.Controls.Add(this.txtMailAdi);
        this.grpDetay.Controls.Add(this.lblMailAdi);
        this.grpDetay.Location = new Point(255, 12);
        this.grpDetay.Name = StringTable.Get(-1753431922);
        this.grpDetay.Size = new Size(256, 472);
        this.grpDetay.TabIndex = 1;
        this.grpDetay.TabStop = false;
        this.grpDetay.Text = StringTable.Get(-1753448048);
        // 
        // btnOrnek
        // 
        this.btnOrnek.BackColor = Color.Transparent;
        this.btnOrnek.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753448381));
        this.btnOrnek.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnOrnek.Font = new Font(StringTable.Get(-1753423699), 8F, FontStyle.Regular, GraphicsUnit.Point, 162);
        this.btnOrnek.Location = new Point(209, 15);
        this.btnOrnek.Name = StringTable.Get(-1753448351);
        this.btnOrnek.Size = new Size(41, 23);
        this.btnOrnek.TabIndex = 26;
        this.btnOrnek.Text = StringTable.Get(-1753448433);
        this.btnOrnek.UseVisualStyleBackColor = false;
        this.btnOrnek.Click += new EventHandler(this.ornekVer);
        // 
        // chkAktivMail
        // 
        this.chkAktivMail.AutoSize = true;
        this.chkAktivMail.Enabled = false;
        this.chkAktivMail.Location = new Point(8, 371);
        this.chkAktivMail.Name = StringTable.Get(-1753448445);
        this.chkAktivMail.Size = new Size(70, 17);
        this.chkAktivMail.TabIndex = 24;
        this.chkAktivMail.Text = StringTable.Get(-1753448431);
        this.chkAktivMail.UseVisualStyleBackColor = true;
        // 
        // btnIptal
        // 
        this.btnIptal.BackColor = Color.Transparent;
        this.btnIptal.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753430946));
        this.btnIptal.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnIptal.Font = new Font(StringTable.Get(-1753423699), 8F, FontStyle.Regular, GraphicsUnit.Point, 162);
        this.btnIptal.Location = new Point(6, 437);
        this.btnIptal.Name = StringTable.Get(-1753430915);
        this.btnIptal.Size = new Size(240, 23);
        this.btnIptal.TabIndex = 23;
        this.btnIptal.Text = StringTable.Get(-1753431032);
        this.btnIptal.UseVisualStyleBackColor = false;
        this.btnIptal.Click += new EventHandler(this.iptalClick);
        // 
        // txtCariAdi
        // 
        this.txtCariAdi.Enabled = false;
        this.txtCariAdi.Location = new Point(9, 335);
        this.txtCariAdi.Name = StringTable.Get(-1753418464);
        this.txtCariAdi.Size = new Size(240, 20);
        this.txtCariAdi.TabIndex = 22;
        // 
        // lblCariAdi
        // 
        this.lblCariAdi.AutoSize = true;
        this.lblCariAdi.Location = new Point(6, 319);
        this.lblCariAdi.Name = StringTable.Get(-1753431011);
        this.lblCariAdi.Size = new Size(82, 13);
        this.lblCariAdi.TabIndex = 21;
        this.lblCariAdi.Text = StringTable.Get(-1753418300);
        // 
        // btnSil
        // 
        this.btnSil.BackColor = Color.Transparent;
        this.btnSil.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753430862));
        this.btnSil.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnSil.Font = new Font(StringTable.Get(-1753423699), 8F, FontStyle.Regular, GraphicsUnit.Point, 162);
        this.btnSil.Location = new Point(174, 408);
        this.btnSil.Name = StringTable.Get(-1753430191);
        this.btnSil.Size = new Size(75, 23);
        this.btnSil.TabIndex = 20;
        this.btnSil.Text = StringTable.Get(-1753448415);
        this.btnSil.UseVisualStyleBackColor = false;
        this.btnSil.Click += new EventHandler(this.silClick);
        // 
        // btnGuncelle
        // 
        this.btnGuncelle.BackColor = Color.Transparent;
        this.btnGuncelle.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753448244));
        this.btnGuncelle.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnGuncelle.Font = new Font(StringTable.Get(-1753423699), 8F, FontStyle.Regular, GraphicsUnit.Point, 162);
        this.btnGuncelle.Location = new Point(92, 408);
        this.btnGuncelle.Name = StringTable.Get(-1753448216);
        this.btnGuncelle.Size = new Size(75, 23);
        this.btnGuncelle.TabIndex = 19;
        this.btnGuncelle.Text = "Güncelle";
        this.btnGuncelle.UseVisualStyleBackColor = false;
        this.btnGuncelle.Click += new EventHandler(this.guncelleClick);
        // 
        // btnDuzenle
        // 
        this.btnDuzenle.BackColor = Color.Transparent;
        this.btnDuzenle.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753418823));
        this.btnDuzenle.BackgroundImageLayout = ImageLayout.Stretch;
        this.btnDuzenle.Font = new Font(StringTable.Get(-1753423699), 8F, FontStyle.Regular, GraphicsUnit.Point, 162);
        this.btnDuzenle.Location = new Point(9, 408);
        this.btnDuzenle.Name = StringTable.Get(-1753419178);
        this.btnDuzenle.Size = new Size(75, 23);
        this.btnDuzenle.TabIndex = 18;
        this.btnDuzenle.Text = "Ekle";
        this.btnDuzenle.UseVisualStyleBackColor = false;
        this.btnDuzenle.Click += new EventHandler(this.duzenleClick);
        // 
        // txtSSL
        // 
        this.txtSSL.Enabled = false;
        this.txtSSL.Location = new Point(9, 286);
        this.txtSSL.Name = StringTable.Get(-1753417030);
        this.txtSSL.Size = new Size(241, 20);
        this.txtSSL.TabIndex = 11;
        // 
        // lblSSL
        // 
        this.lblSSL.AutoSize = true;
        this.lblSSL.Location = new Point(6, 270);
        this.lblSSL.Name = StringTable.Get(-1753431321);
        this.lblSSL.Size = new Size(92, 13);
        this.lblSSL.TabIndex = 10;
        this.lblSSL.Text = StringTable.Get(-1753418258);
        // 
        // txtImza
        // 
        this.txtImza.Enabled = false;
        this.txtImza.Location = new Point(9, 237);
        this.txtImza.Name = StringTable.Get(-1753416344);
        this.txtImza.Size = new Size(241, 20);
        this.txtImza.TabIndex = 9;
        // 
        // lblImza
        // 
        this.lblImza.AutoSize = true;
        this.lblImza.Location = new Point(6, 221);
        this.lblImza.Name = StringTable.Get(-1753430247);
        this.lblImza.Size = new Size(70, 13);
        this.lblImza.TabIndex = 8;
        this.lblImza.Text = StringTable.Get(-1753416434);
        // 
        // txtPortNo
        // 
        this.txtPortNo.Enabled = false;
        this.txtPortNo.Location = new Point(9, 188);
        this.txtPortNo.Name = StringTable.Get(-1753448204);
        this.txtPortNo.Size = new Size(241, 20);
        this.txtPortNo.TabIndex = 7;
        // 
        // lblPortNo
        // 
        this.lblPortNo.AutoSize = true;
        this.lblPortNo.Location = new Point(6, 172);
        this.lblPortNo.Name = StringTable.Get(-1753430070);
        this.lblPortNo.Size = new Size(26, 13);
        this.lblPortNo.TabIndex = 6;
        this.lblPortNo.Text = StringTable.Get(-1753448318);
        // 
        // txtSunucuAdresi
        // 
        this.txtSunucuAdresi.Enabled = false;
        this.txtSunucuAdresi.Location = new Point(9, 139);
        this.txtSunucuAdresi.Name = StringTable.Get(-1753448295);
        this.txtSunucuAdresi.Size = new Size(241, 20);
        this.txtSunucuAdresi.TabIndex = 5;
        // 
        // lblSunucuAdresi
        // 
        this.lblSunucuAdresi.AutoSize = true;
        this.lblSunucuAdresi.Location = new Point(6, 123);
        this.lblSunucuAdresi.Name = StringTable.Get(-1753430023);
        this.lblSunucuAdresi.Size = new Size(77, 13);
        this.lblSunucuAdresi.TabIndex = 4;
        this.lblSunucuAdresi.Text = StringTable.Get(-1753448281);
        // 
        // txtSifre
        // 
        this.txtSifre.Enabled = false;
        this.txtSifre.Location = new Point(9, 90);
        this.txtSifre.Name = StringTable.Get(-1753448267);
        this.txtSifre.PasswordChar = '*';
        this.txtSifre.Size = new Size(241, 20);
        this.txtSifre.TabIndex = 3;
        // 
        // lblSifre
        // 
        this.lblSifre.AutoSize = true;
        this.lblSifre.Location = new Point(6, 74);
        this.lblSifre.Name = StringTable.Get(-1753430104);
        this.lblSifre.Size = new Size(37, 13);
        this.lblSifre.TabIndex = 2;
        this.lblSifre.Text = StringTable.Get(-1753447615);
        // 
        // txtMailAdi
        // 
        this.txtMailAdi.Enabled = false;
        this.txtMailAdi.Location = new Point(9, 41);
        this.txtMailAdi.Name = StringTable.Get(-1753430488);
        this.txtMailAdi.Size = new Size(241, 20);
        this.txtMailAdi.TabIndex = 1;
        // 
        // lblMailAdi
        // 
        this.lblMailAdi.AutoSize = true;
        this.lblMailAdi.Location = new Point(6, 25);
        this.lblMailAdi.Name = StringTable.Get(-1753430444);
        this.lblMailAdi.Size = new Size(44, 13);
        this.lblMailAdi.TabIndex = 0;
        this.lblMailAdi.Text = StringTable.Get(-1753430506);
        // 
        // RecordForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackgroundImage = (Image)resources.GetObject(StringTable.Get(-1753430476));
        this.ClientSize = new Size(519, 495);
        this.Controls.Add(this.grpDetay);
        this.Controls.Add(this.grpListe);
        this.Icon = (Icon)resources.GetObject(StringTable.Get(-1753430312));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.Get(-1753447598);
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.Get(-1753423290);
        this.TopMost = true;
        this.Load += new EventHandler(this.Mail_Load);
        this.grpListe.ResumeLayout(false);
        this.grpListe.PerformLayout();
        ((ISupportInitialize)(this.dgMail)).EndInit();
        this.grpDetay.ResumeLayout(false);
        this.grpDetay.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}

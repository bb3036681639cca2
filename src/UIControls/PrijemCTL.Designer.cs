namespace UIControls
{
    partial class PrijemCTL
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCalculatorColumn gridViewCalculatorColumn1 = new Telerik.WinControls.UI.GridViewCalculatorColumn();
            Telerik.WinControls.UI.ExpressionFormattingObject expressionFormattingObject1 = new Telerik.WinControls.UI.ExpressionFormattingObject();
            Telerik.WinControls.UI.ExpressionFormattingObject expressionFormattingObject2 = new Telerik.WinControls.UI.ExpressionFormattingObject();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rgv_listaP = new Telerik.WinControls.UI.RadGridView();
            this.cb_autoDeklaracije = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_dobavljac = new Telerik.WinControls.UI.RadTextBoxControl();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.cmTXT = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.radMenuHeaderItem1 = new Telerik.WinControls.UI.RadMenuHeaderItem();
            this.rmi_Nalepi = new Telerik.WinControls.UI.RadMenuItem();
            this.rmi_Kopiraj = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.rmi_brisi = new Telerik.WinControls.UI.RadMenuItem();
            this.radCM = new Telerik.WinControls.UI.RadContextMenuManager();
            this.txt_artikal = new Telerik.WinControls.UI.RadTextBox();
            this.rcm_ArtikalTXT = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.drrb_akcije = new Telerik.WinControls.UI.RadDropDownButton();
            this.rmi_Resetuj = new Telerik.WinControls.UI.RadMenuItem();
            this.rmi_zakljuci = new Telerik.WinControls.UI.RadMenuItem();
            this.btn_neslaganja = new Telerik.WinControls.UI.RadButton();
            this.btn_ocitane = new Telerik.WinControls.UI.RadButton();
            this.cb_deljenjeDeklaracije = new System.Windows.Forms.CheckBox();
            this.object_972e174f_d512_4b22_abaf_1624f444df45 = new Telerik.WinControls.EditorRootRadElement();
            this.rdb_palete = new Telerik.WinControls.UI.RadDropDownButton();
            this.rmi_zapocniPaletu = new Telerik.WinControls.UI.RadMenuItem();
            this.rmi_zavrsiPaletu = new Telerik.WinControls.UI.RadMenuItem();
            this.rmi_prikaziPaletu = new Telerik.WinControls.UI.RadMenuItem();
            this.tp_artikal_panel = new System.Windows.Forms.TableLayoutPanel();
            this.artikalInfo1 = new UIControls.ArtikalInfo();
            this.atb_brIsporuke = new UIControls.AdvTextBoxes.AdvTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_listaP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_listaP.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_dobavljac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_artikal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drrb_akcije)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_neslaganja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_ocitane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdb_palete)).BeginInit();
            this.tp_artikal_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.atb_brIsporuke)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Očitani barkod:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 512);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Broj isporuke dobavljača:";
            // 
            // rgv_listaP
            // 
            this.rgv_listaP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rgv_listaP.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rgv_listaP.Cursor = System.Windows.Forms.Cursors.Default;
            this.rgv_listaP.EnableGestures = false;
            this.rgv_listaP.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.rgv_listaP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rgv_listaP.HideSelection = true;
            this.rgv_listaP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rgv_listaP.Location = new System.Drawing.Point(0, 72);
            // 
            // 
            // 
            this.rgv_listaP.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.rgv_listaP.MasterTemplate.AllowAddNewRow = false;
            this.rgv_listaP.MasterTemplate.AllowColumnReorder = false;
            this.rgv_listaP.MasterTemplate.AllowDeleteRow = false;
            this.rgv_listaP.MasterTemplate.AutoGenerateColumns = false;
            this.rgv_listaP.MasterTemplate.ClipboardCopyMode = Telerik.WinControls.UI.GridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.rgv_listaP.MasterTemplate.ClipboardPasteMode = Telerik.WinControls.UI.GridViewClipboardPasteMode.Disable;
            gridViewDateTimeColumn1.EnableExpressionEditor = false;
            gridViewDateTimeColumn1.FieldName = "prijemRed.tlastchange";
            gridViewDateTimeColumn1.HeaderText = "Poslednja Promena";
            gridViewDateTimeColumn1.Name = "tlastchange";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 48;
            gridViewTextBoxColumn1.EnableExpressionEditor = false;
            gridViewTextBoxColumn1.FieldName = "prisig.brojPrijema";
            gridViewTextBoxColumn1.HeaderText = "Broj Porudžbine";
            gridViewTextBoxColumn1.MinWidth = 100;
            gridViewTextBoxColumn1.Name = "brojPrijema";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewTextBoxColumn1.Width = 131;
            gridViewTextBoxColumn2.EnableExpressionEditor = false;
            gridViewTextBoxColumn2.FieldName = "prijemRed.brReda";
            gridViewTextBoxColumn2.HeaderText = "Br.Reda";
            gridViewTextBoxColumn2.MinWidth = 24;
            gridViewTextBoxColumn2.Name = "brReda";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewTextBoxColumn2.Width = 31;
            gridViewTextBoxColumn3.EnableExpressionEditor = false;
            gridViewTextBoxColumn3.FieldName = "art.artikal";
            gridViewTextBoxColumn3.HeaderText = "Br.";
            gridViewTextBoxColumn3.MaxWidth = 110;
            gridViewTextBoxColumn3.MinWidth = 80;
            gridViewTextBoxColumn3.Name = "BrArtikla";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewTextBoxColumn3.Width = 105;
            gridViewTextBoxColumn4.EnableExpressionEditor = false;
            gridViewTextBoxColumn4.FieldName = "prijemRed.potrebno";
            gridViewTextBoxColumn4.FormatInfo = new System.Globalization.CultureInfo("sr-Latn-RS");
            gridViewTextBoxColumn4.FormatString = "{0:0.00}";
            gridViewTextBoxColumn4.HeaderText = "Količina za prijem";
            gridViewTextBoxColumn4.MaxWidth = 110;
            gridViewTextBoxColumn4.MinWidth = 100;
            gridViewTextBoxColumn4.Name = "potrebnoDec";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewTextBoxColumn4.Width = 110;
            expressionFormattingObject1.CellBackColor = System.Drawing.Color.Empty;
            expressionFormattingObject1.CellForeColor = System.Drawing.Color.Blue;
            expressionFormattingObject1.Expression = "primljeno < potrebnoDec";
            expressionFormattingObject1.Name = "NewCondition";
            expressionFormattingObject1.RowBackColor = System.Drawing.Color.Empty;
            expressionFormattingObject1.RowForeColor = System.Drawing.Color.Empty;
            expressionFormattingObject2.CellBackColor = System.Drawing.Color.Empty;
            expressionFormattingObject2.CellForeColor = System.Drawing.Color.Green;
            expressionFormattingObject2.Expression = "primljeno = potrebnoDec";
            expressionFormattingObject2.Name = "NewCondition";
            expressionFormattingObject2.RowBackColor = System.Drawing.Color.Empty;
            expressionFormattingObject2.RowForeColor = System.Drawing.Color.Empty;
            gridViewCalculatorColumn1.ConditionalFormattingObjectList.Add(expressionFormattingObject1);
            gridViewCalculatorColumn1.ConditionalFormattingObjectList.Add(expressionFormattingObject2);
            gridViewCalculatorColumn1.EnableExpressionEditor = false;
            gridViewCalculatorColumn1.FieldName = "prijemRed.primljeno";
            gridViewCalculatorColumn1.FormatString = "{0:0.00}";
            gridViewCalculatorColumn1.HeaderText = "Količina očitana barkod čitačem";
            gridViewCalculatorColumn1.MaxWidth = 110;
            gridViewCalculatorColumn1.MinWidth = 100;
            gridViewCalculatorColumn1.Name = "primljeno";
            gridViewCalculatorColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewCalculatorColumn1.Width = 110;
            gridViewCalculatorColumn1.WrapText = true;
            gridViewTextBoxColumn5.EnableExpressionEditor = false;
            gridViewTextBoxColumn5.FieldName = "jed.sifraJM";
            gridViewTextBoxColumn5.HeaderText = "Šifra jedinice mere";
            gridViewTextBoxColumn5.MaxWidth = 96;
            gridViewTextBoxColumn5.MinWidth = 64;
            gridViewTextBoxColumn5.Name = "sifraJM";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewTextBoxColumn5.Width = 83;
            gridViewTextBoxColumn5.WrapText = true;
            gridViewTextBoxColumn6.EnableExpressionEditor = false;
            gridViewTextBoxColumn6.FieldName = "art.opis";
            gridViewTextBoxColumn6.HeaderText = "Opis";
            gridViewTextBoxColumn6.MinWidth = 120;
            gridViewTextBoxColumn6.Multiline = true;
            gridViewTextBoxColumn6.Name = "opis";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 157;
            gridViewTextBoxColumn6.WrapText = true;
            gridViewTextBoxColumn7.AllowGroup = false;
            gridViewTextBoxColumn7.AllowSort = false;
            gridViewTextBoxColumn7.EnableExpressionEditor = false;
            gridViewTextBoxColumn7.FieldName = "art.adrpolice";
            gridViewTextBoxColumn7.HeaderText = "Adresa";
            gridViewTextBoxColumn7.MinWidth = 64;
            gridViewTextBoxColumn7.Name = "adresa1";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.VisibleInColumnChooser = false;
            gridViewTextBoxColumn7.Width = 83;
            gridViewTextBoxColumn8.AllowGroup = false;
            gridViewTextBoxColumn8.AllowSort = false;
            gridViewTextBoxColumn8.EnableExpressionEditor = false;
            gridViewTextBoxColumn8.FieldName = "art.adrpolice2";
            gridViewTextBoxColumn8.HeaderText = "Adresa 2";
            gridViewTextBoxColumn8.MinWidth = 64;
            gridViewTextBoxColumn8.Name = "adresa2";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.VisibleInColumnChooser = false;
            gridViewTextBoxColumn8.Width = 149;
            this.rgv_listaP.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewCalculatorColumn1,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8});
            this.rgv_listaP.MasterTemplate.EnableFiltering = true;
            this.rgv_listaP.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.rgv_listaP.Name = "rgv_listaP";
            this.rgv_listaP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 
            // 
            this.rgv_listaP.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 72, 240, 150);
            this.rgv_listaP.ShowGroupPanel = false;
            this.rgv_listaP.Size = new System.Drawing.Size(1086, 427);
            this.rgv_listaP.TabIndex = 10;
            this.rgv_listaP.TabStop = false;
            // 
            // cb_autoDeklaracije
            // 
            this.cb_autoDeklaracije.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_autoDeklaracije.AutoSize = true;
            this.cb_autoDeklaracije.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_autoDeklaracije.Location = new System.Drawing.Point(933, 506);
            this.cb_autoDeklaracije.Name = "cb_autoDeklaracije";
            this.cb_autoDeklaracije.Size = new System.Drawing.Size(153, 17);
            this.cb_autoDeklaracije.TabIndex = 15;
            this.cb_autoDeklaracije.Text = "Autom. štampa deklaracija:";
            this.cb_autoDeklaracije.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_autoDeklaracije.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(77, 539);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Dobavljač:";
            // 
            // txt_dobavljac
            // 
            this.txt_dobavljac.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_dobavljac.AutoSize = true;
            this.txt_dobavljac.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.txt_dobavljac.CausesValidation = false;
            this.txt_dobavljac.IsReadOnly = true;
            this.txt_dobavljac.Location = new System.Drawing.Point(137, 537);
            this.txt_dobavljac.MinimumSize = new System.Drawing.Size(160, 0);
            this.txt_dobavljac.Name = "txt_dobavljac";
            // 
            // 
            // 
            this.txt_dobavljac.RootElement.ControlBounds = new System.Drawing.Rectangle(137, 537, 160, 20);
            this.txt_dobavljac.RootElement.MinSize = new System.Drawing.Size(160, 0);
            this.txt_dobavljac.Size = new System.Drawing.Size(160, 19);
            this.txt_dobavljac.TabIndex = 18;
            this.txt_dobavljac.TabStop = false;
            this.txt_dobavljac.ThemeName = "ControlDefault";
            this.txt_dobavljac.WordWrap = false;
            // 
            // cmTXT
            // 
            this.cmTXT.Name = "cmTXT";
            this.cmTXT.Size = new System.Drawing.Size(61, 4);
            // 
            // radMenuHeaderItem1
            // 
            this.radMenuHeaderItem1.AccessibleDescription = "Akcije:";
            this.radMenuHeaderItem1.AccessibleName = "Akcije:";
            this.radMenuHeaderItem1.Name = "radMenuHeaderItem1";
            this.radMenuHeaderItem1.Text = "Akcije polja \"Filter broja\":";
            // 
            // rmi_Nalepi
            // 
            this.rmi_Nalepi.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmi_Nalepi.DescriptionText = "Unos teksta iz clipboarda";
            this.rmi_Nalepi.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmi_Nalepi.Name = "rmi_Nalepi";
            this.rmi_Nalepi.Text = "&Nalepi";
            // 
            // rmi_Kopiraj
            // 
            this.rmi_Kopiraj.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmi_Kopiraj.DescriptionText = "Kopiranje teksta u clipboard";
            this.rmi_Kopiraj.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmi_Kopiraj.Name = "rmi_Kopiraj";
            this.rmi_Kopiraj.Text = "&Kopiraj";
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rmi_brisi
            // 
            this.rmi_brisi.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmi_brisi.DescriptionText = "Brisanje sadržaja polja";
            this.rmi_brisi.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rmi_brisi.Name = "rmi_brisi";
            this.rmi_brisi.Text = "&Briši";
            // 
            // txt_artikal
            // 
            this.txt_artikal.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txt_artikal.ContextMenuStrip = this.cmTXT;
            this.txt_artikal.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.txt_artikal.Location = new System.Drawing.Point(14, 24);
            this.txt_artikal.Name = "txt_artikal";
            this.radCM.SetRadContextMenu(this.txt_artikal, this.rcm_ArtikalTXT);
            this.txt_artikal.Size = new System.Drawing.Size(252, 37);
            this.txt_artikal.TabIndex = 23;
            this.txt_artikal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rcm_ArtikalTXT
            // 
            this.rcm_ArtikalTXT.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuHeaderItem1,
            this.rmi_Nalepi,
            this.rmi_Kopiraj,
            this.radMenuSeparatorItem1,
            this.rmi_brisi});
            this.rcm_ArtikalTXT.DropDownClosed += new System.EventHandler(this.rcm_ArtikalTXT_DropDownClosed);
            // 
            // drrb_akcije
            // 
            this.drrb_akcije.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.drrb_akcije.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.drrb_akcije.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmi_Resetuj,
            this.rmi_zakljuci});
            this.drrb_akcije.Location = new System.Drawing.Point(978, 532);
            this.drrb_akcije.Name = "drrb_akcije";
            // 
            // 
            // 
            this.drrb_akcije.RootElement.ControlBounds = new System.Drawing.Rectangle(978, 533, 140, 24);
            this.drrb_akcije.Size = new System.Drawing.Size(108, 24);
            this.drrb_akcije.TabIndex = 19;
            this.drrb_akcije.TabStop = false;
            this.drrb_akcije.Text = "Akcije";
            // 
            // rmi_Resetuj
            // 
            this.rmi_Resetuj.Name = "rmi_Resetuj";
            this.rmi_Resetuj.Text = "&Resetuj";
            this.rmi_Resetuj.Click += new System.EventHandler(this.rmi_Resetuj_Click);
            // 
            // rmi_zakljuci
            // 
            this.rmi_zakljuci.Name = "rmi_zakljuci";
            this.rmi_zakljuci.Text = "Zaključi prijem";
            this.rmi_zakljuci.Click += new System.EventHandler(this.rmi_zakljuci_Click);
            // 
            // btn_neslaganja
            // 
            this.btn_neslaganja.AllowShowFocusCues = false;
            this.btn_neslaganja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_neslaganja.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_neslaganja.Location = new System.Drawing.Point(862, 532);
            this.btn_neslaganja.Name = "btn_neslaganja";
            // 
            // 
            // 
            this.btn_neslaganja.RootElement.ControlBounds = new System.Drawing.Rectangle(862, 533, 110, 24);
            this.btn_neslaganja.Size = new System.Drawing.Size(110, 24);
            this.btn_neslaganja.TabIndex = 20;
            this.btn_neslaganja.TabStop = false;
            this.btn_neslaganja.Text = "Neslaganja";
            this.btn_neslaganja.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_neslaganja_MouseUp);
            // 
            // btn_ocitane
            // 
            this.btn_ocitane.AllowShowFocusCues = false;
            this.btn_ocitane.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ocitane.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.btn_ocitane.Location = new System.Drawing.Point(746, 532);
            this.btn_ocitane.Name = "btn_ocitane";
            // 
            // 
            // 
            this.btn_ocitane.RootElement.ControlBounds = new System.Drawing.Rectangle(746, 533, 110, 24);
            this.btn_ocitane.Size = new System.Drawing.Size(110, 24);
            this.btn_ocitane.TabIndex = 21;
            this.btn_ocitane.TabStop = false;
            this.btn_ocitane.Text = "Očitane Etikete";
            this.btn_ocitane.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_ocitane_MouseUp);
            // 
            // cb_deljenjeDeklaracije
            // 
            this.cb_deljenjeDeklaracije.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_deljenjeDeklaracije.AutoSize = true;
            this.cb_deljenjeDeklaracije.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_deljenjeDeklaracije.Location = new System.Drawing.Point(808, 506);
            this.cb_deljenjeDeklaracije.Name = "cb_deljenjeDeklaracije";
            this.cb_deljenjeDeklaracije.Size = new System.Drawing.Size(121, 17);
            this.cb_deljenjeDeklaracije.TabIndex = 22;
            this.cb_deljenjeDeklaracije.Text = "Deljenje deklaracija:";
            this.cb_deljenjeDeklaracije.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_deljenjeDeklaracije.UseVisualStyleBackColor = true;
            // 
            // object_972e174f_d512_4b22_abaf_1624f444df45
            // 
            this.object_972e174f_d512_4b22_abaf_1624f444df45.Name = "object_972e174f_d512_4b22_abaf_1624f444df45";
            this.object_972e174f_d512_4b22_abaf_1624f444df45.StretchHorizontally = true;
            this.object_972e174f_d512_4b22_abaf_1624f444df45.StretchVertically = true;
            // 
            // rdb_palete
            // 
            this.rdb_palete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rdb_palete.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rdb_palete.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.rmi_zapocniPaletu,
            this.rmi_zavrsiPaletu,
            this.rmi_prikaziPaletu});
            this.rdb_palete.Location = new System.Drawing.Point(632, 532);
            this.rdb_palete.Name = "rdb_palete";
            // 
            // 
            // 
            this.rdb_palete.RootElement.ControlBounds = new System.Drawing.Rectangle(632, 532, 140, 24);
            this.rdb_palete.Size = new System.Drawing.Size(108, 24);
            this.rdb_palete.TabIndex = 24;
            this.rdb_palete.TabStop = false;
            this.rdb_palete.Text = "Palete";
            this.rdb_palete.DropDownOpening += new System.EventHandler(this.rdb_palete_DropDownOpening);
            // 
            // rmi_zapocniPaletu
            // 
            this.rmi_zapocniPaletu.Name = "rmi_zapocniPaletu";
            this.rmi_zapocniPaletu.Text = "Započni paletu";
            this.rmi_zapocniPaletu.Click += new System.EventHandler(this.rmi_zapocniPaletu_Click);
            // 
            // rmi_zavrsiPaletu
            // 
            this.rmi_zavrsiPaletu.Name = "rmi_zavrsiPaletu";
            this.rmi_zavrsiPaletu.Text = "Završi paletu";
            this.rmi_zavrsiPaletu.Click += new System.EventHandler(this.rmi_zavrsiPaletu_Click);
            // 
            // rmi_prikaziPaletu
            // 
            this.rmi_prikaziPaletu.Name = "rmi_prikaziPaletu";
            this.rmi_prikaziPaletu.Text = "Prikaži paletu";
            this.rmi_prikaziPaletu.Click += new System.EventHandler(this.rmi_prikaziPaletu_Click);
            // 
            // tp_artikal_panel
            // 
            this.tp_artikal_panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tp_artikal_panel.ColumnCount = 2;
            this.tp_artikal_panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tp_artikal_panel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tp_artikal_panel.Controls.Add(this.artikalInfo1, 0, 0);
            this.tp_artikal_panel.Location = new System.Drawing.Point(272, 0);
            this.tp_artikal_panel.Name = "tp_artikal_panel";
            this.tp_artikal_panel.RowCount = 1;
            this.tp_artikal_panel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tp_artikal_panel.Size = new System.Drawing.Size(814, 66);
            this.tp_artikal_panel.TabIndex = 25;
            // 
            // artikalInfo1
            // 
            this.artikalInfo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.artikalInfo1.Artikal = "";
            this.artikalInfo1.autoFade = false;
            this.artikalInfo1.Barkod = "";
            this.artikalInfo1.BrojPalete = null;
            this.artikalInfo1.Faktor = null;
            this.artikalInfo1.Kolicina = null;
            this.artikalInfo1.Location = new System.Drawing.Point(0, 0);
            this.artikalInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.artikalInfo1.MinimumSize = new System.Drawing.Size(610, 64);
            this.artikalInfo1.Name = "artikalInfo1";
            this.artikalInfo1.Opis = null;
            this.artikalInfo1.Size = new System.Drawing.Size(814, 64);
            this.artikalInfo1.TabIndex = 15;
            this.artikalInfo1.TabStop = false;
            // 
            // atb_brIsporuke
            // 
            this.atb_brIsporuke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.atb_brIsporuke.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.atb_brIsporuke.handled = false;
            this.atb_brIsporuke.Location = new System.Drawing.Point(137, 511);
            this.atb_brIsporuke.Name = "atb_brIsporuke";
            // 
            // 
            // 
            this.atb_brIsporuke.RootElement.ControlBounds = new System.Drawing.Rectangle(137, 511, 100, 20);
            this.atb_brIsporuke.RootElement.StretchVertically = true;
            this.atb_brIsporuke.Size = new System.Drawing.Size(160, 18);
            this.atb_brIsporuke.TabIndex = 16;
            this.atb_brIsporuke.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PrijemCTL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tp_artikal_panel);
            this.Controls.Add(this.rdb_palete);
            this.Controls.Add(this.cb_deljenjeDeklaracije);
            this.Controls.Add(this.btn_ocitane);
            this.Controls.Add(this.btn_neslaganja);
            this.Controls.Add(this.drrb_akcije);
            this.Controls.Add(this.txt_dobavljac);
            this.Controls.Add(this.txt_artikal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.atb_brIsporuke);
            this.Controls.Add(this.cb_autoDeklaracije);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rgv_listaP);
            this.MinimumSize = new System.Drawing.Size(1100, 350);
            this.Name = "PrijemCTL";
            this.Size = new System.Drawing.Size(1100, 564);
            ((System.ComponentModel.ISupportInitialize)(this.rgv_listaP.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgv_listaP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_dobavljac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_artikal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drrb_akcije)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_neslaganja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_ocitane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdb_palete)).EndInit();
            this.tp_artikal_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.atb_brIsporuke)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadGridView rgv_listaP;
        private System.Windows.Forms.CheckBox cb_autoDeklaracije;
        private UIControls.AdvTextBoxes.AdvTextBox atb_brIsporuke;
        private System.Windows.Forms.Label label2;
        private Telerik.WinControls.UI.RadTextBoxControl txt_dobavljac;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private ArtikalInfo artikalInfo1;
        private Telerik.WinControls.UI.RadContextMenuManager radCM;
        private Telerik.WinControls.UI.RadContextMenu rcm_ArtikalTXT;
        private Telerik.WinControls.UI.RadMenuHeaderItem radMenuHeaderItem1;
        private Telerik.WinControls.UI.RadMenuItem rmi_Nalepi;
        private Telerik.WinControls.UI.RadMenuItem rmi_Kopiraj;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem rmi_brisi;
        private System.Windows.Forms.ContextMenuStrip cmTXT;
        private Telerik.WinControls.UI.RadDropDownButton drrb_akcije;
        private Telerik.WinControls.UI.RadMenuItem rmi_Resetuj;
        private Telerik.WinControls.UI.RadMenuItem rmi_zakljuci;
        private Telerik.WinControls.UI.RadButton btn_neslaganja;
        private Telerik.WinControls.UI.RadButton btn_ocitane;
        private Telerik.WinControls.UI.RadTextBox txt_artikal;
        private System.Windows.Forms.CheckBox cb_deljenjeDeklaracije;
        private Telerik.WinControls.EditorRootRadElement object_972e174f_d512_4b22_abaf_1624f444df45;
        private Telerik.WinControls.UI.RadDropDownButton rdb_palete;
        private Telerik.WinControls.UI.RadMenuItem rmi_zapocniPaletu;
        private Telerik.WinControls.UI.RadMenuItem rmi_zavrsiPaletu;
        private Telerik.WinControls.UI.RadMenuItem rmi_prikaziPaletu;
        private System.Windows.Forms.TableLayoutPanel tp_artikal_panel;
    }
}

namespace UIControls
{
   partial class IsporukaCTL
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewCalculatorColumn gridViewCalculatorColumn1 = new Telerik.WinControls.UI.GridViewCalculatorColumn();
         Telerik.WinControls.UI.ExpressionFormattingObject expressionFormattingObject1 = new Telerik.WinControls.UI.ExpressionFormattingObject();
         Telerik.WinControls.UI.ExpressionFormattingObject expressionFormattingObject2 = new Telerik.WinControls.UI.ExpressionFormattingObject();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         UIControls.CustomColumns.KorpaKolicinaColumn korpaKolicinaColumn1 = new UIControls.CustomColumns.KorpaKolicinaColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
         Telerik.WinControls.Data.SortDescriptor sortDescriptor1 = new Telerik.WinControls.Data.SortDescriptor();
         Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
         this.btn_stampa = new Telerik.WinControls.UI.RadSplitButton();
         this.mi_listap = new Telerik.WinControls.UI.RadMenuItem();
         this.mi_listaodv = new Telerik.WinControls.UI.RadMenuItem();
         this.mi_listaNEodv = new Telerik.WinControls.UI.RadMenuItem();
         this.btn_funkcije = new Telerik.WinControls.UI.RadSplitButton();
         this.mi_reset = new Telerik.WinControls.UI.RadMenuItem();
         this.mi_potvrdi = new Telerik.WinControls.UI.RadMenuItem();
         this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
         this.rmi_updatePikirano = new Telerik.WinControls.UI.RadMenuItem();
         this.mi_korpa_separator = new Telerik.WinControls.UI.RadMenuSeparatorItem();
         this.mi_razveziKorpu = new Telerik.WinControls.UI.RadMenuItem();
         this.label1 = new System.Windows.Forms.Label();
         this.radCM = new Telerik.WinControls.UI.RadContextMenuManager();
         this.txt_artikal = new Telerik.WinControls.UI.RadTextBox();
         this.rcm_ArtikalTXT = new Telerik.WinControls.UI.RadContextMenu(this.components);
         this.radMenuHeaderItem1 = new Telerik.WinControls.UI.RadMenuHeaderItem();
         this.rmi_Nalepi = new Telerik.WinControls.UI.RadMenuItem();
         this.rmi_Kopiraj = new Telerik.WinControls.UI.RadMenuItem();
         this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
         this.rmi_brisi = new Telerik.WinControls.UI.RadMenuItem();
         this.cmTXT = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.rcm_filterPolje = new Telerik.WinControls.UI.RadContextMenu(this.components);
         this.rcm_filter = new Telerik.WinControls.UI.RadContextMenu(this.components);
         this.sp_master = new System.Windows.Forms.SplitContainer();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.artikalInfo1 = new ArtikalInfo();
         this.moPoPanel1 = new UIControls.MojiDokumenti.MoPoPanel();
         this.moKoPanel1 = new UIControls.MojeKorpe.MoKoPanel();
         this.label2 = new System.Windows.Forms.Label();
         this.radGridView1 = new Telerik.WinControls.UI.RadGridView();
         this.cb_stampaMasa = new System.Windows.Forms.CheckBox();
         this.cb_deljenjeDeklaracije = new System.Windows.Forms.CheckBox();
         this.cb_autoDeklaracije = new System.Windows.Forms.CheckBox();
         this.ttxt_filterBroja = new UIControls.AdvTextBoxes.TokenTextBox();
         ((System.ComponentModel.ISupportInitialize)(this.btn_stampa)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.btn_funkcije)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txt_artikal)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.sp_master)).BeginInit();
         this.sp_master.Panel1.SuspendLayout();
         this.sp_master.Panel2.SuspendLayout();
         this.sp_master.SuspendLayout();
         this.tableLayoutPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.ttxt_filterBroja)).BeginInit();
         this.SuspendLayout();
         // 
         // btn_stampa
         // 
         this.btn_stampa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btn_stampa.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.btn_stampa.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mi_listap,
            this.mi_listaodv,
            this.mi_listaNEodv});
         this.btn_stampa.Location = new System.Drawing.Point(1238, 46);
         this.btn_stampa.Name = "btn_stampa";
         // 
         // 
         // 
         this.btn_stampa.RootElement.ControlBounds = new System.Drawing.Rectangle(976, 46, 110, 24);
         this.btn_stampa.Size = new System.Drawing.Size(110, 24);
         this.btn_stampa.TabIndex = 1;
         this.btn_stampa.TabStop = false;
         this.btn_stampa.Text = "Štampa";
         // 
         // mi_listap
         // 
         this.mi_listap.AccessibleDescription = "mi_listap";
         this.mi_listap.AccessibleName = "mi_listap";
         this.mi_listap.Name = "mi_listap";
         this.mi_listap.Text = "Lista za pakovanje";
         this.mi_listap.Click += new System.EventHandler(this.mi_listap_Click);
         // 
         // mi_listaodv
         // 
         this.mi_listaodv.AccessibleDescription = "mi_listaodv";
         this.mi_listaodv.AccessibleName = "mi_listaodv";
         this.mi_listaodv.Name = "mi_listaodv";
         this.mi_listaodv.Text = "Lista odvojenih artikala";
         this.mi_listaodv.Click += new System.EventHandler(this.mi_listaodv_Click);
         // 
         // mi_listaNEodv
         // 
         this.mi_listaNEodv.AccessibleDescription = "mi_listaNEodv";
         this.mi_listaNEodv.AccessibleName = "mi_listaNEodv";
         this.mi_listaNEodv.Name = "mi_listaNEodv";
         this.mi_listaNEodv.Text = "Lista neodvojenih artikala";
         this.mi_listaNEodv.Click += new System.EventHandler(this.mi_listaNEodv_Click);
         // 
         // btn_funkcije
         // 
         this.btn_funkcije.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.btn_funkcije.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.btn_funkcije.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mi_reset,
            this.mi_potvrdi,
            this.radMenuSeparatorItem2,
            this.rmi_updatePikirano,
            this.mi_korpa_separator,
            this.mi_razveziKorpu});
         this.btn_funkcije.Location = new System.Drawing.Point(1103, 46);
         this.btn_funkcije.Name = "btn_funkcije";
         // 
         // 
         // 
         this.btn_funkcije.RootElement.ControlBounds = new System.Drawing.Rectangle(841, 46, 110, 24);
         this.btn_funkcije.Size = new System.Drawing.Size(110, 24);
         this.btn_funkcije.TabIndex = 2;
         this.btn_funkcije.TabStop = false;
         this.btn_funkcije.Text = "Funkcije";
         // 
         // mi_reset
         // 
         this.mi_reset.AccessibleDescription = "mi_reset";
         this.mi_reset.AccessibleName = "mi_reset";
         this.mi_reset.Name = "mi_reset";
         this.mi_reset.Text = "Reset";
         this.mi_reset.Click += new System.EventHandler(this.mi_reset_Click);
         // 
         // mi_potvrdi
         // 
         this.mi_potvrdi.AccessibleDescription = "mi_potvrdi";
         this.mi_potvrdi.AccessibleName = "mi_potvrdi";
         this.mi_potvrdi.Name = "mi_potvrdi";
         this.mi_potvrdi.Text = "Potvrdi";
         this.mi_potvrdi.Click += new System.EventHandler(this.mi_potvrdi_Click);
         // 
         // radMenuSeparatorItem2
         // 
         this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
         this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
         this.radMenuSeparatorItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // rmi_updatePikirano
         // 
         this.rmi_updatePikirano.AccessibleDescription = "rmi_updatePikirano";
         this.rmi_updatePikirano.AccessibleName = "rmi_updatePikirano";
         this.rmi_updatePikirano.Name = "rmi_updatePikirano";
         this.rmi_updatePikirano.Text = "Osveži pikirane količine";
         this.rmi_updatePikirano.Click += new System.EventHandler(this.rmi_updatePikirano_Click);
         // 
         // mi_korpa_separator
         // 
         this.mi_korpa_separator.AccessibleDescription = "radMenuSeparatorItem3";
         this.mi_korpa_separator.AccessibleName = "radMenuSeparatorItem3";
         this.mi_korpa_separator.Name = "mi_korpa_separator";
         this.mi_korpa_separator.Text = "-";
         this.mi_korpa_separator.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // mi_razveziKorpu
         // 
         this.mi_razveziKorpu.AccessibleDescription = "Razvezi korpu";
         this.mi_razveziKorpu.AccessibleName = "Razvezi korpu";
         this.mi_razveziKorpu.Enabled = false;
         this.mi_razveziKorpu.Name = "mi_razveziKorpu";
         this.mi_razveziKorpu.Text = "Razveži korpu";
         this.mi_razveziKorpu.Click += new System.EventHandler(this.mi_razveziKorpu_Click);
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(1, 17);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(81, 49);
         this.label1.TabIndex = 4;
         this.label1.Text = "Filter broja prodajne porudžbenice:";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // txt_artikal
         // 
         this.txt_artikal.AllowShowFocusCues = true;
         this.txt_artikal.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.txt_artikal.Font = new System.Drawing.Font("Segoe UI", 18F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
         this.txt_artikal.Location = new System.Drawing.Point(14, 24);
         this.txt_artikal.Name = "txt_artikal";
         this.radCM.SetRadContextMenu(this.txt_artikal, this.rcm_ArtikalTXT);
         this.txt_artikal.ReadOnly = true;
         this.txt_artikal.Size = new System.Drawing.Size(252, 37);
         this.txt_artikal.TabIndex = 16;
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
         // cmTXT
         // 
         this.cmTXT.Name = "cmTXT";
         this.cmTXT.Size = new System.Drawing.Size(61, 4);
         // 
         // sp_master
         // 
         this.sp_master.Dock = System.Windows.Forms.DockStyle.Fill;
         this.sp_master.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
         this.sp_master.Location = new System.Drawing.Point(0, 0);
         this.sp_master.Name = "sp_master";
         this.sp_master.Orientation = System.Windows.Forms.Orientation.Horizontal;
         // 
         // sp_master.Panel1
         // 
         this.sp_master.Panel1.Controls.Add(this.tableLayoutPanel1);
         this.sp_master.Panel1.Controls.Add(this.label2);
         this.sp_master.Panel1.Controls.Add(this.txt_artikal);
         this.sp_master.Panel1.Controls.Add(this.radGridView1);
         // 
         // sp_master.Panel2
         // 
         this.sp_master.Panel2.Controls.Add(this.cb_stampaMasa);
         this.sp_master.Panel2.Controls.Add(this.cb_deljenjeDeklaracije);
         this.sp_master.Panel2.Controls.Add(this.cb_autoDeklaracije);
         this.sp_master.Panel2.Controls.Add(this.label1);
         this.sp_master.Panel2.Controls.Add(this.ttxt_filterBroja);
         this.sp_master.Panel2.Controls.Add(this.btn_stampa);
         this.sp_master.Panel2.Controls.Add(this.btn_funkcije);
         this.sp_master.Panel2MinSize = 32;
         this.sp_master.Size = new System.Drawing.Size(1363, 680);
         this.sp_master.SplitterDistance = 590;
         this.sp_master.TabIndex = 9;
         // 
         // tableLayoutPanel1
         // 
         this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.tableLayoutPanel1.ColumnCount = 2;
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 219F));
         this.tableLayoutPanel1.Controls.Add(this.artikalInfo1, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.moPoPanel1, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.moKoPanel1, 1, 1);
         this.tableLayoutPanel1.Location = new System.Drawing.Point(269, 5);
         this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         this.tableLayoutPanel1.RowCount = 2;
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
         this.tableLayoutPanel1.Size = new System.Drawing.Size(1091, 62);
         this.tableLayoutPanel1.TabIndex = 15;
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
         this.artikalInfo1.Size = new System.Drawing.Size(610, 64);
         this.artikalInfo1.TabIndex = 13;
         this.artikalInfo1.TabStop = false;
         // 
         // moPoPanel1
         // 
         this.moPoPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.moPoPanel1.Interval = ((long)(5));
         this.moPoPanel1.Location = new System.Drawing.Point(929, 3);
         this.moPoPanel1.Name = "moPoPanel1";
         this.moPoPanel1.Size = new System.Drawing.Size(159, 22);
         this.moPoPanel1.TabIndex = 14;
         // 
         // moKoPanel1
         // 
         this.moKoPanel1.actKPID = null;
         this.moKoPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.moKoPanel1.Interval = ((long)(1));
         this.moKoPanel1.Location = new System.Drawing.Point(929, 32);
         this.moKoPanel1.Name = "moKoPanel1";
         this.moKoPanel1.pIDs = null;
         this.moKoPanel1.Size = new System.Drawing.Size(159, 27);
         this.moKoPanel1.TabIndex = 15;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(12, 8);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(83, 13);
         this.label2.TabIndex = 14;
         this.label2.Text = "Artikal za prijem:";
         // 
         // radGridView1
         // 
         this.radGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.radGridView1.AutoSizeRows = true;
         this.radGridView1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
         this.radGridView1.Cursor = System.Windows.Forms.Cursors.Default;
         // 
         // 
         // 
         this.radGridView1.EnableGestures = false;
         this.radGridView1.EnableHotTracking = false;
         this.radGridView1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
         this.radGridView1.ForeColor = System.Drawing.SystemColors.ControlText;
         this.radGridView1.HideSelection = true;
         this.radGridView1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.radGridView1.Location = new System.Drawing.Point(6, 70);
         // 
         // 
         // 
         this.radGridView1.MasterTemplate.AddNewRowPosition = ((Telerik.WinControls.UI.SystemRowPosition)(1));
         this.radGridView1.MasterTemplate.AllowAddNewRow = false;
         this.radGridView1.MasterTemplate.AllowColumnReorder = false;
         this.radGridView1.MasterTemplate.AllowDeleteRow = false;
         this.radGridView1.MasterTemplate.AutoGenerateColumns = false;
         this.radGridView1.MasterTemplate.ClipboardCopyMode = ((Telerik.WinControls.UI.GridViewClipboardCopyMode)(2));
         this.radGridView1.MasterTemplate.ClipboardPasteMode = ((Telerik.WinControls.UI.GridViewClipboardPasteMode)(0));
         gridViewDateTimeColumn1.AllowGroup = false;
         gridViewDateTimeColumn1.EnableExpressionEditor = false;
         gridViewDateTimeColumn1.ExcelExportType = ((Telerik.WinControls.UI.Export.DisplayFormatType)(14));
         gridViewDateTimeColumn1.FieldName = "porudzbinaRed.tlastchange";
         gridViewDateTimeColumn1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         gridViewDateTimeColumn1.HeaderText = "Poslednja Promena";
         gridViewDateTimeColumn1.MinWidth = 82;
         gridViewDateTimeColumn1.Name = "tlastchange";
         gridViewDateTimeColumn1.ReadOnly = true;
         gridViewDateTimeColumn1.Width = 120;
         gridViewTextBoxColumn1.EnableExpressionEditor = false;
         gridViewTextBoxColumn1.FieldName = "porudzbinaSig.brojPorudzbine";
         gridViewTextBoxColumn1.HeaderText = "Broj Porudžbine";
         gridViewTextBoxColumn1.MinWidth = 100;
         gridViewTextBoxColumn1.Name = "brojPorudzbine";
         gridViewTextBoxColumn1.ReadOnly = true;
         gridViewTextBoxColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn1.Width = 106;
         gridViewTextBoxColumn2.EnableExpressionEditor = false;
         gridViewTextBoxColumn2.FieldName = "korpeIDstring";
         gridViewTextBoxColumn2.HeaderText = "Korpe";
         gridViewTextBoxColumn2.MinWidth = 24;
         gridViewTextBoxColumn2.Multiline = true;
         gridViewTextBoxColumn2.Name = "korpe_col";
         gridViewTextBoxColumn2.ReadOnly = true;
         gridViewTextBoxColumn2.Width = 34;
         gridViewTextBoxColumn3.EnableExpressionEditor = false;
         gridViewTextBoxColumn3.FieldName = "korpeIDs";
         gridViewTextBoxColumn3.HeaderText = "KolINT";
         gridViewTextBoxColumn3.IsVisible = false;
         gridViewTextBoxColumn3.Name = "kolINT";
         gridViewTextBoxColumn3.ReadOnly = true;
         gridViewTextBoxColumn3.Width = 47;
         gridViewTextBoxColumn4.EnableExpressionEditor = false;
         gridViewTextBoxColumn4.FieldName = "porudzbinaRed.brReda";
         gridViewTextBoxColumn4.HeaderText = "Br.Reda";
         gridViewTextBoxColumn4.MinWidth = 82;
         gridViewTextBoxColumn4.Name = "brReda";
         gridViewTextBoxColumn4.ReadOnly = true;
         gridViewTextBoxColumn4.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn4.Width = 100;
         gridViewTextBoxColumn5.EnableExpressionEditor = false;
         gridViewTextBoxColumn5.FieldName = "artikal.artikal";
         gridViewTextBoxColumn5.HeaderText = "Br.";
         gridViewTextBoxColumn5.MaxWidth = 110;
         gridViewTextBoxColumn5.MinWidth = 80;
         gridViewTextBoxColumn5.Name = "BrArtikla";
         gridViewTextBoxColumn5.ReadOnly = true;
         gridViewTextBoxColumn5.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn5.Width = 86;
         gridViewTextBoxColumn6.EnableExpressionEditor = false;
         gridViewTextBoxColumn6.FieldName = "porudzbinaRed.trazeno";
         gridViewTextBoxColumn6.FormatInfo = new System.Globalization.CultureInfo("sr-Latn-RS");
         gridViewTextBoxColumn6.FormatString = "{0:0.00}";
         gridViewTextBoxColumn6.HeaderText = "Količina za isporuku";
         gridViewTextBoxColumn6.MaxWidth = 110;
         gridViewTextBoxColumn6.MinWidth = 100;
         gridViewTextBoxColumn6.Name = "trazenoDec";
         gridViewTextBoxColumn6.ReadOnly = true;
         gridViewTextBoxColumn6.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn6.Width = 100;
         expressionFormattingObject1.CellBackColor = System.Drawing.Color.Empty;
         expressionFormattingObject1.CellFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         expressionFormattingObject1.CellForeColor = System.Drawing.Color.Blue;
         expressionFormattingObject1.Expression = "odvojeno < trazenoDec";
         expressionFormattingObject1.Name = "NewCondition";
         expressionFormattingObject1.RowBackColor = System.Drawing.Color.Empty;
         expressionFormattingObject1.RowFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         expressionFormattingObject1.RowForeColor = System.Drawing.Color.Empty;
         expressionFormattingObject2.CellBackColor = System.Drawing.Color.Empty;
         expressionFormattingObject2.CellFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         expressionFormattingObject2.CellForeColor = System.Drawing.Color.Green;
         expressionFormattingObject2.Expression = "odvojeno = trazenoDec";
         expressionFormattingObject2.Name = "NewCondition";
         expressionFormattingObject2.RowBackColor = System.Drawing.Color.Empty;
         expressionFormattingObject2.RowFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         expressionFormattingObject2.RowForeColor = System.Drawing.Color.Empty;
         gridViewCalculatorColumn1.ConditionalFormattingObjectList.Add(expressionFormattingObject1);
         gridViewCalculatorColumn1.ConditionalFormattingObjectList.Add(expressionFormattingObject2);
         gridViewCalculatorColumn1.EnableExpressionEditor = false;
         gridViewCalculatorColumn1.FieldName = "porudzbinaRed.odvojeno";
         gridViewCalculatorColumn1.FormatString = "{0:0.00}";
         gridViewCalculatorColumn1.HeaderText = "Količina očitana barkod čitačem";
         gridViewCalculatorColumn1.MaxWidth = 110;
         gridViewCalculatorColumn1.MinWidth = 100;
         gridViewCalculatorColumn1.Name = "odvojeno";
         gridViewCalculatorColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewCalculatorColumn1.Width = 100;
         gridViewCalculatorColumn1.WrapText = true;
         gridViewTextBoxColumn8.EnableExpressionEditor = false;
         gridViewTextBoxColumn8.FieldName = "porudzbinaRed.odstampano";
         gridViewTextBoxColumn8.FormatString = "{0:0.00}";
         gridViewTextBoxColumn8.HeaderText = "Odštampano na listi za pakovanje";
         gridViewTextBoxColumn8.MaxWidth = 110;
         gridViewTextBoxColumn8.MinWidth = 100;
         gridViewTextBoxColumn8.Name = "odstampano";
         gridViewTextBoxColumn8.ReadOnly = true;
         gridViewTextBoxColumn8.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn8.Width = 100;
         gridViewTextBoxColumn8.WrapText = true;
         korpaKolicinaColumn1.EnableExpressionEditor = false;
         korpaKolicinaColumn1.FieldName = "PZKorpe";
         korpaKolicinaColumn1.FormatString = "0.00";
         korpaKolicinaColumn1.HeaderText = "U Korpi";
         korpaKolicinaColumn1.MinWidth = 48;
         korpaKolicinaColumn1.Name = "uKorpi_col";
         korpaKolicinaColumn1.ReadOnly = true;
         korpaKolicinaColumn1.Width = 48;
         gridViewTextBoxColumn9.EnableExpressionEditor = false;
         gridViewTextBoxColumn9.FieldName = "pikirano.kolicina";
         gridViewTextBoxColumn9.FormatString = "{0:0.00}";
         gridViewTextBoxColumn9.HeaderText = "Pikirana količina";
         gridViewTextBoxColumn9.MaxWidth = 110;
         gridViewTextBoxColumn9.MinWidth = 100;
         gridViewTextBoxColumn9.Name = "pikirano";
         gridViewTextBoxColumn9.ReadOnly = true;
         gridViewTextBoxColumn9.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn9.Width = 100;
         gridViewTextBoxColumn9.WrapText = true;
         gridViewTextBoxColumn10.EnableExpressionEditor = false;
         gridViewTextBoxColumn10.FieldName = "jedm.sifraJM";
         gridViewTextBoxColumn10.HeaderText = "Šifra jedinice mere";
         gridViewTextBoxColumn10.MaxWidth = 96;
         gridViewTextBoxColumn10.MinWidth = 64;
         gridViewTextBoxColumn10.Name = "sifraJM";
         gridViewTextBoxColumn10.ReadOnly = true;
         gridViewTextBoxColumn10.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
         gridViewTextBoxColumn10.Width = 68;
         gridViewTextBoxColumn10.WrapText = true;
         gridViewTextBoxColumn11.EnableExpressionEditor = false;
         gridViewTextBoxColumn11.FieldName = "artikal.opis";
         gridViewTextBoxColumn11.HeaderText = "Opis";
         gridViewTextBoxColumn11.MinWidth = 120;
         gridViewTextBoxColumn11.Multiline = true;
         gridViewTextBoxColumn11.Name = "opis";
         gridViewTextBoxColumn11.ReadOnly = true;
         gridViewTextBoxColumn11.Width = 158;
         gridViewTextBoxColumn11.WrapText = true;
         this.radGridView1.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewCalculatorColumn1);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
         this.radGridView1.MasterTemplate.Columns.Add(korpaKolicinaColumn1);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
         this.radGridView1.MasterTemplate.Columns.Add(gridViewTextBoxColumn11);
         this.radGridView1.MasterTemplate.EnableAlternatingRowColor = true;
         this.radGridView1.MasterTemplate.EnableFiltering = true;
         sortDescriptor1.Direction = System.ComponentModel.ListSortDirection.Descending;
         sortDescriptor1.PropertyName = "korpe_col";
         this.radGridView1.MasterTemplate.SortDescriptors.AddRange(new Telerik.WinControls.Data.SortDescriptor[] {
            sortDescriptor1});
         this.radGridView1.MasterTemplate.ViewDefinition = tableViewDefinition1;
         this.radGridView1.Name = "radGridView1";
         this.radGridView1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         // 
         // 
         // 
         this.radGridView1.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 70, 240, 150);
         this.radGridView1.ShowGroupPanel = false;
         this.radGridView1.Size = new System.Drawing.Size(1354, 517);
         this.radGridView1.TabIndex = 13;
         this.radGridView1.TabStop = false;
         // 
         // cb_stampaMasa
         // 
         this.cb_stampaMasa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cb_stampaMasa.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.cb_stampaMasa.Location = new System.Drawing.Point(1249, 11);
         this.cb_stampaMasa.Name = "cb_stampaMasa";
         this.cb_stampaMasa.Size = new System.Drawing.Size(99, 33);
         this.cb_stampaMasa.TabIndex = 25;
         this.cb_stampaMasa.Text = "Štampa mase:";
         this.cb_stampaMasa.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.cb_stampaMasa.UseVisualStyleBackColor = true;
         // 
         // cb_deljenjeDeklaracije
         // 
         this.cb_deljenjeDeklaracije.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cb_deljenjeDeklaracije.AutoSize = true;
         this.cb_deljenjeDeklaracije.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.cb_deljenjeDeklaracije.Location = new System.Drawing.Point(1113, 19);
         this.cb_deljenjeDeklaracije.Name = "cb_deljenjeDeklaracije";
         this.cb_deljenjeDeklaracije.Size = new System.Drawing.Size(121, 17);
         this.cb_deljenjeDeklaracije.TabIndex = 24;
         this.cb_deljenjeDeklaracije.Text = "Deljenje deklaracija:";
         this.cb_deljenjeDeklaracije.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.cb_deljenjeDeklaracije.UseVisualStyleBackColor = true;
         // 
         // cb_autoDeklaracije
         // 
         this.cb_autoDeklaracije.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cb_autoDeklaracije.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.cb_autoDeklaracije.Location = new System.Drawing.Point(986, 12);
         this.cb_autoDeklaracije.Name = "cb_autoDeklaracije";
         this.cb_autoDeklaracije.Size = new System.Drawing.Size(111, 33);
         this.cb_autoDeklaracije.TabIndex = 23;
         this.cb_autoDeklaracije.Text = "Autom. štampa deklaracija:";
         this.cb_autoDeklaracije.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.cb_autoDeklaracije.UseVisualStyleBackColor = true;
         // 
         // ttxt_filterBroja
         // 
         this.ttxt_filterBroja.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.ttxt_filterBroja.BackColor = System.Drawing.SystemColors.ControlLightLight;
         this.ttxt_filterBroja.Delimiter = '|';
         this.ttxt_filterBroja.Location = new System.Drawing.Point(86, 17);
         this.ttxt_filterBroja.Multiline = true;
         this.ttxt_filterBroja.Name = "ttxt_filterBroja";
         // 
         // 
         // 
         this.ttxt_filterBroja.RootElement.ControlBounds = new System.Drawing.Rectangle(86, 17, 164, 26);
         this.ttxt_filterBroja.Size = new System.Drawing.Size(883, 54);
         this.ttxt_filterBroja.TabIndex = 8;
         this.ttxt_filterBroja.TabStop = false;
         // 
         // IsporukaCTL
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Controls.Add(this.sp_master);
         this.Name = "IsporukaCTL";
         this.Size = new System.Drawing.Size(1363, 680);
         ((System.ComponentModel.ISupportInitialize)(this.btn_stampa)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.btn_funkcije)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txt_artikal)).EndInit();
         this.sp_master.Panel1.ResumeLayout(false);
         this.sp_master.Panel1.PerformLayout();
         this.sp_master.Panel2.ResumeLayout(false);
         this.sp_master.Panel2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sp_master)).EndInit();
         this.sp_master.ResumeLayout(false);
         this.tableLayoutPanel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.radGridView1.MasterTemplate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.radGridView1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.ttxt_filterBroja)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion
   }
}

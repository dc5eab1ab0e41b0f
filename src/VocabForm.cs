/*
 * A Windows Forms editor for vocabulary lists made of cards, each holding a face text or image
 * path, a word type and its responses. The cards ArrayList holds the Word objects, and lbCards
 * shows one numbered label per card at the same index. Every edit changes both lists, calls
 * GenerateCards to rebuild the labels, then calls DisplayCard to refill the detail controls. The
 * Save menu item's Enabled state doubles as the unsaved-changes flag that New, Open and closing
 * check. The flags callCardIndex and callCardImage stop selection and checkbox events from
 * re-entering DisplayCard while the code itself is changing those controls.
 */
namespace Knuckles
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.IO;
	using System.Drawing.Imaging;

	public class VocabForm : System.Windows.Forms.Form
	{
		#region Private instance variables
		/// <summary>
		/// When false, lbCards_SelectedIndexChanged only updates the move buttons and skips
		/// DisplayCard; code that sets the selection mid-rebuild clears it first.
		/// </summary>
		bool			callCardIndex;
		/// <summary>
		/// When false, cbImageCard_CheckedChanged ignores the event, so DisplayCard can set the
		/// checkbox without resetting the card's face text.
		/// </summary>
		bool			callCardImage;
		/// <summary>
		/// When true, VocabForm_Closing closes without asking about unsaved changes.
		/// </summary>
		public bool		ForcedClose;
		/// <summary>
		/// Upper bound on cards: GenerateCards disables Add and Insert at this count, and Open and
		/// Append stop reading once they reach it.
		/// </summary>
		const int MAX_CARDS = 99999;
		/// <summary>
		/// Upper bound on responses per card: CheckMeaningUpDown disables Add and Insert at this
		/// count, and loading splits a response line into at most this many pieces.
		/// </summary>
		const int MAX_MEANINGS = 20;
		/// <summary>
		/// The list file last opened or saved; null means Save has to go through Save As.
		/// </summary>
		FileInfo		file;
		string			listName, searchText;
		/// <summary>
		/// Word objects in display order; index i always pairs with lbCards.Items[i], so every
		/// insert, remove or move is done on both.
		/// </summary>
		ArrayList		cards;
		#endregion

		#region Windows Forms components
		private MainMenu mainMenu1;
		private MenuItem mnuFileSeparator1;
		private MenuItem mnuExit;
		private MenuItem mnuHelp;
		private MenuItem mnuHelpContents;
		private MenuItem mnuHelpSeparator;
		private MenuItem mnuWebSite;
		private MenuItem mnuFileSeparator2;
		private Button btnDeleteCard;
		private ListBox lbCards;
		private GroupBox grpDetails;
		private TextBox txtCardName;
		private ToolTip toolTip1;
		private GroupBox grpResponses;
		private ComboBox cbCardType;
		private Label lblType;
		private Button btnInsertCard;
		private Button btnAddCard;
		private ListBox lbMeanings;
		private Button btnAddMeaning;
		private Button btnInsertMeaning;
		private Button btnDeleteMeaning;
		private Button btnMoveCardUp;
		private Button btnMoveCardDown;
		private Button btnMoveMeaningUp;
		private Button btnMoveMeaningDown;
		private MenuItem mnuFile;
		private MenuItem mnuNew;
		private MenuItem mnuOpen;
		private MenuItem mnuSave;
		private MenuItem mnuSaveAs;
		private MenuItem mnuList;
		private MenuItem mnuProperties;
		private Button btnCardToBottom;
		private Button btnCardToTop;
		private MenuItem mnuListOrder;
		private MenuItem mnuCards;
		private MenuItem mnuListRandomise;
		private MenuItem mnuListReverse;
		private MenuItem mnuCardsFlip;
		private MenuItem mnuListValidate;
		private MenuItem mnuListSeparator;
		private MenuItem mnuListSearch;
		private MenuItem mnuListAppend;
		private MenuItem mnuListFind;
		private MenuItem mnuListFindNext;
		private Label lbFileName;
		private CheckBox cbImageCard;
		private PictureBox pbCardImage;
		private Button btnFile;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public VocabForm()
		{
			// The initial blank card is created in VocabForm_Load and not here, because the type
			// combo is filled there first.
			InitializeComponent();
			/* 
			 * Here, we are clearly pretending the FileDialogs etc that we don't 
			 * have any kind of file open.
			 */
			callCardIndex= true;
			callCardImage= true;
			ForcedClose= false;
			file= null;
			listName= "New Vocabulary List";
			searchText= "";
			cards= new ArrayList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VocabForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.mnuOpen = new System.Windows.Forms.MenuItem();
			this.mnuFileSeparator1 = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuSaveAs = new System.Windows.Forms.MenuItem();
			this.mnuFileSeparator2 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuList = new System.Windows.Forms.MenuItem();
			this.mnuProperties = new System.Windows.Forms.MenuItem();
			this.mnuListValidate = new System.Windows.Forms.MenuItem();
			this.mnuListSeparator = new System.Windows.Forms.MenuItem();
			this.mnuListOrder = new System.Windows.Forms.MenuItem();
			this.mnuListRandomise = new System.Windows.Forms.MenuItem();
			this.mnuListReverse = new System.Windows.Forms.MenuItem();
			this.mnuCards = new System.Windows.Forms.MenuItem();
			this.mnuCardsFlip = new System.Windows.Forms.MenuItem();
			this.mnuListSearch = new System.Windows.Forms.MenuItem();
			this.mnuListFind = new System.Windows.Forms.MenuItem();
			this.mnuListFindNext = new System.Windows.Forms.MenuItem();
			this.mnuListAppend = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpContents = new System.Windows.Forms.MenuItem();
			this.mnuHelpSeparator = new System.Windows.Forms.MenuItem();
			this.mnuWebSite = new System.Windows.Forms.MenuItem();
			this.btnInsertCard = new System.Windows.Forms.Button();
			this.btnDeleteCard = new System.Windows.Forms.Button();
			this.btnMoveCardUp = new System.Windows.Forms.Button();
			this.btnMoveCardDown = new System.Windows.Forms.Button();
			this.lbCards = new System.Windows.Forms.ListBox();
			this.grpDetails = new System.Windows.Forms.GroupBox();
			this.btnFile = new System.Windows.Forms.Button();
			this.pbCardImage = new System.Windows.Forms.PictureBox();
			this.cbImageCard = new System.Windows.Forms.CheckBox();
			this.lblType = new System.Windows.Forms.Label();
			this.cbCardType = new System.Windows.Forms.ComboBox();
			this.grpResponses = new System.Windows.Forms.GroupBox();
			this.btnMoveMeaningDown = new System.Windows.Forms.Button();
			this.btnMoveMeaningUp = new System.Windows.Forms.Button();
			this.btnDeleteMeaning = new System.Windows.Forms.Button();
			this.btnInsertMeaning = new System.Windows.Forms.Button();
			this.btnAddMeaning = new System.Windows.Forms.Button();
			this.lbMeanings = new System.Windows.Forms.ListBox();
			this.lbFileName = new System.Windows.Forms.Label();
			this.txtCardName = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnAddCard = new System.Windows.Forms.Button();
			this.btnCardToBottom = new System.Windows.Forms.Button();
			this.btnCardToTop = new System.Windows.Forms.Button();
			this.grpDetails.SuspendLayout();
			this.grpResponses.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuList,
																					  this.mnuHelp});
			// 
			// mnuFile
			// 
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNew,
																					this.mnuOpen,
																					this.mnuFileSeparator1,
																					this.mnuSave,
																					this.mnuSaveAs,
																					this.mnuFileSeparator2,
																					this.mnuExit});
			this.mnuFile.Text = "&File";
			// 
			// mnuNew
			// 
			this.mnuNew.Index = 0;
			this.mnuNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnuNew.Text = "&New";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// mnuOpen
			// 
			this.mnuOpen.Index = 1;
			this.mnuOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuOpen.Text = "&Open...";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			// 
			// mnuFileSeparator1
			// 
			this.mnuFileSeparator1.Index = 2;
			this.mnuFileSeparator1.Text = "-";
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 3;
			this.mnuSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnuSave.Text = "&Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuSaveAs
			// 
			this.mnuSaveAs.Index = 4;
			this.mnuSaveAs.Text = "Save &As...";
			this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
			// 
			// mnuFileSeparator2
			// 
			this.mnuFileSeparator2.Index = 5;
			this.mnuFileSeparator2.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 6;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuList
			// 
			this.mnuList.Index = 1;
			this.mnuList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuProperties,
																					this.mnuListValidate,
																					this.mnuListSeparator,
																					this.mnuListOrder,
																					this.mnuCards,
																					this.mnuListSearch,
																					this.mnuListAppend});
			this.mnuList.Text = "&List";
			// 
			// mnuProperties
			// 
			this.mnuProperties.Index = 0;
			this.mnuProperties.Text = "&Properties...";
			this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
			// 
			// mnuListValidate
			// 
			this.mnuListValidate.Index = 1;
			this.mnuListValidate.Text = "&Validate...";
			this.mnuListValidate.Click += new System.EventHandler(this.mnuListValidate_Click);
			// 
			// mnuListSeparator
			// 
			this.mnuListSeparator.Index = 2;
			this.mnuListSeparator.Text = "-";
			// 
			// mnuListOrder
			// 
			this.mnuListOrder.Index = 3;
			this.mnuListOrder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuListRandomise,
																					  this.mnuListReverse});
			this.mnuListOrder.Text = "&Order";
			// 
			// mnuListRandomise
			// 
			this.mnuListRandomise.Index = 0;
			this.mnuListRandomise.Text = "&Randomise";
			this.mnuListRandomise.Click += new System.EventHandler(this.mnuListRandomise_Click);
			// 
			// mnuListReverse
			// 
			this.mnuListReverse.Index = 1;
			this.mnuListReverse.Text = "Re&verse";
			this.mnuListReverse.Click += new System.EventHandler(this.mnuListReverse_Click);
			// 
			// mnuCards
			// 
			this.mnuCards.Index = 4;
			this.mnuCards.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuCardsFlip});
			this.mnuCards.Text = "&Cards";
			// 
			// mnuCardsFlip
			// 
			this.mnuCardsFlip.Index = 0;
			this.mnuCardsFlip.Text = "&Flip";
			this.mnuCardsFlip.Click += new System.EventHandler(this.mnuCardsFlip_Click);
			// 
			// mnuListSearch
			// 
			this.mnuListSearch.Index = 5;
			this.mnuListSearch.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuListFind,
																					  this.mnuListFindNext});
			this.mnuListSearch.Text = "&Search";
			// 
			// mnuListFind
			// 
			this.mnuListFind.Index = 0;
			this.mnuListFind.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.mnuListFind.Text = "&Find...";
			this.mnuListFind.Click += new System.EventHandler(this.mnuListFind_Click);
			// 
			// mnuListFindNext
			// 
			this.mnuListFindNext.Index = 1;
			this.mnuListFindNext.Shortcut = System.Windows.Forms.Shortcut.F3;
			this.mnuListFindNext.Text = "Find &Next";
			this.mnuListFindNext.Click += new System.EventHandler(this.mnuListFindNext_Click);
			// 
			// mnuListAppend
			// 
			this.mnuListAppend.Index = 6;
			this.mnuListAppend.Text = "&Append...";
			this.mnuListAppend.Click += new System.EventHandler(this.mnuListAppend_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 2;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuHelpContents,
																					  this.mnuHelpSeparator,
																					  this.mnuWebSite});
			this.mnuHelp.Text = "&Help";
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.Index = 0;
			this.mnuHelpContents.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelpContents.Text = "&Contents...";
			this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
			// 
			// mnuHelpSeparator
			// 
			this.mnuHelpSeparator.Index = 1;
			this.mnuHelpSeparator.Text = "-";
			// 
			// mnuWebSite
			// 
			this.mnuWebSite.Index = 2;
			this.mnuWebSite.Text = "DranoNo &Web-Site...";
			this.mnuWebSite.Click += new System.EventHandler(this.mnuWebSite_Click);
			// 
			// btnInsertCard
			// 
			this.btnInsertCard.Location = new System.Drawing.Point(8, 40);
			this.btnInsertCard.Name = "btnInsertCard";
			this.btnInsertCard.TabIndex = 1;
			this.btnInsertCard.Text = "&Insert Card";
			this.btnInsertCard.Click += new System.EventHandler(this.btnInsertCard_Click);
			// 
			// btnDeleteCard
			// 
			this.btnDeleteCard.Location = new System.Drawing.Point(8, 72);
			this.btnDeleteCard.Name = "btnDeleteCard";
			this.btnDeleteCard.TabIndex = 2;
			this.btnDeleteCard.Text = "&Delete Card";
			this.btnDeleteCard.Click += new System.EventHandler(this.btnDeleteCard_Click);
			// 
			// btnMoveCardUp
			// 
			this.btnMoveCardUp.Location = new System.Drawing.Point(8, 192);
			this.btnMoveCardUp.Name = "btnMoveCardUp";
			this.btnMoveCardUp.TabIndex = 3;
			this.btnMoveCardUp.Text = "Move &Up";
			this.btnMoveCardUp.Click += new System.EventHandler(this.btnMoveCardUp_Click);
			// 
			// btnMoveCardDown
			// 
			this.btnMoveCardDown.Location = new System.Drawing.Point(8, 224);
			this.btnMoveCardDown.Name = "btnMoveCardDown";
			this.btnMoveCardDown.TabIndex = 4;
			this.btnMoveCardDown.Text = "Move &Down";
			this.btnMoveCardDown.Click += new System.EventHandler(this.btnMoveCardDown_Click);
			// 
			// lbCards
			// 
			this.lbCards.Location = new System.Drawing.Point(88, 8);
			this.lbCards.Name = "lbCards";
			this.lbCards.Size = new System.Drawing.Size(168, 303);
			this.lbCards.TabIndex = 7;
			this.lbCards.SelectedIndexChanged += new System.EventHandler(this.lbCards_SelectedIndexChanged);
			// 
			// grpDetails
			// 
			this.grpDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.btnFile,
																					 this.pbCardImage,
																					 this.cbImageCard,
																					 this.lblType,
																					 this.cbCardType,
																					 this.grpResponses,
																					 this.lbFileName,
																					 this.txtCardName});
			this.grpDetails.Location = new System.Drawing.Point(264, 8);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.Size = new System.Drawing.Size(280, 304);
			this.grpDetails.TabIndex = 8;
			this.grpDetails.TabStop = false;
			this.grpDetails.Text = "Card Details";
			// 
			// btnFile
			// 
			this.btnFile.Location = new System.Drawing.Point(248, 24);
			this.btnFile.Name = "btnFile";
			this.btnFile.Size = new System.Drawing.Size(24, 16);
			this.btnFile.TabIndex = 2;
			this.btnFile.Text = "...";
			this.btnFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
			// 
			// pbCardImage
			// 
			this.pbCardImage.BackColor = System.Drawing.Color.Transparent;
			this.pbCardImage.Location = new System.Drawing.Point(200, 53);
			this.pbCardImage.Name = "pbCardImage";
			this.pbCardImage.Size = new System.Drawing.Size(45, 45);
			this.pbCardImage.TabIndex = 7;
			this.pbCardImage.TabStop = false;
			// 
			// cbImageCard
			// 
			this.cbImageCard.Location = new System.Drawing.Point(56, 80);
			this.cbImageCard.Name = "cbImageCard";
			this.cbImageCard.Size = new System.Drawing.Size(128, 24);
			this.cbImageCard.TabIndex = 4;
			this.cbImageCard.Text = "Image Card";
			this.cbImageCard.CheckedChanged += new System.EventHandler(this.cbImageCard_CheckedChanged);
			// 
			// lblType
			// 
			this.lblType.BackColor = System.Drawing.Color.Transparent;
			this.lblType.Location = new System.Drawing.Point(8, 56);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(40, 16);
			this.lblType.TabIndex = 5;
			this.lblType.Text = "Type";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbCardType
			// 
			this.cbCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCardType.Location = new System.Drawing.Point(56, 54);
			this.cbCardType.Name = "cbCardType";
			this.cbCardType.Size = new System.Drawing.Size(120, 21);
			this.cbCardType.Sorted = true;
			this.cbCardType.TabIndex = 3;
			this.cbCardType.SelectedIndexChanged += new System.EventHandler(this.cbCardType_SelectedIndexChanged);
			// 
			// grpResponses
			// 
			this.grpResponses.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnMoveMeaningDown,
																					this.btnMoveMeaningUp,
																					this.btnDeleteMeaning,
																					this.btnInsertMeaning,
																					this.btnAddMeaning,
																					this.lbMeanings});
			this.grpResponses.Location = new System.Drawing.Point(16, 104);
			this.grpResponses.Name = "grpResponses";
			this.grpResponses.Size = new System.Drawing.Size(248, 184);
			this.grpResponses.TabIndex = 5;
			this.grpResponses.TabStop = false;
			this.grpResponses.Text = "Responses";
			this.toolTip1.SetToolTip(this.grpResponses, "The meanings that correspond to the given Card Name.");
			// 
			// btnMoveMeaningDown
			// 
			this.btnMoveMeaningDown.Location = new System.Drawing.Point(8, 145);
			this.btnMoveMeaningDown.Name = "btnMoveMeaningDown";
			this.btnMoveMeaningDown.TabIndex = 5;
			this.btnMoveMeaningDown.Text = "Move Down";
			this.btnMoveMeaningDown.Click += new System.EventHandler(this.btnMoveMeaningDown_Click);
			// 
			// btnMoveMeaningUp
			// 
			this.btnMoveMeaningUp.Location = new System.Drawing.Point(8, 113);
			this.btnMoveMeaningUp.Name = "btnMoveMeaningUp";
			this.btnMoveMeaningUp.TabIndex = 4;
			this.btnMoveMeaningUp.Text = "Move Up";
			this.btnMoveMeaningUp.Click += new System.EventHandler(this.btnMoveMeaningUp_Click);
			// 
			// btnDeleteMeaning
			// 
			this.btnDeleteMeaning.Location = new System.Drawing.Point(8, 81);
			this.btnDeleteMeaning.Name = "btnDeleteMeaning";
			this.btnDeleteMeaning.TabIndex = 3;
			this.btnDeleteMeaning.Text = "Delete";
			this.btnDeleteMeaning.Click += new System.EventHandler(this.btnDeleteMeaning_Click);
			// 
			// btnInsertMeaning
			// 
			this.btnInsertMeaning.Location = new System.Drawing.Point(8, 49);
			this.btnInsertMeaning.Name = "btnInsertMeaning";
			this.btnInsertMeaning.TabIndex = 2;
			this.btnInsertMeaning.Text = "Insert...";
			this.btnInsertMeaning.Click += new System.EventHandler(this.btnInsertMeaning_Click);
			// 
			// btnAddMeaning
			// 
			this.btnAddMeaning.Location = new System.Drawing.Point(8, 17);
			this.btnAddMeaning.Name = "btnAddMeaning";
			this.btnAddMeaning.TabIndex = 1;
			this.btnAddMeaning.Text = "Add...";
			this.btnAddMeaning.Click += new System.EventHandler(this.btnAddMeaning_Click);
			// 
			// lbMeanings
			// 
			this.lbMeanings.Location = new System.Drawing.Point(96, 19);
			this.lbMeanings.Name = "lbMeanings";
			this.lbMeanings.Size = new System.Drawing.Size(136, 147);
			this.lbMeanings.TabIndex = 6;
			this.lbMeanings.DoubleClick += new System.EventHandler(this.lbMeanings_DoubleClick);
			this.lbMeanings.SelectedIndexChanged += new System.EventHandler(this.lbMeanings_SelectedIndexChanged);
			// 
			// lbFileName
			// 
			this.lbFileName.BackColor = System.Drawing.Color.Transparent;
			this.lbFileName.Location = new System.Drawing.Point(8, 24);
			this.lbFileName.Name = "lbFileName";
			this.lbFileName.Size = new System.Drawing.Size(40, 16);
			this.lbFileName.TabIndex = 1;
			this.lbFileName.Text = "Name";
			this.lbFileName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCardName
			// 
			this.txtCardName.Location = new System.Drawing.Point(56, 22);
			this.txtCardName.Name = "txtCardName";
			this.txtCardName.Size = new System.Drawing.Size(184, 20);
			this.txtCardName.TabIndex = 1;
			this.txtCardName.Text = "";
			this.toolTip1.SetToolTip(this.txtCardName, "The text displayed on the face of the Card.");
			this.txtCardName.Validating += new System.ComponentModel.CancelEventHandler(this.txtCardName_Validating);
			this.txtCardName.TextChanged += new System.EventHandler(this.txtCardName_TextChanged);
			// 
			// btnAddCard
			// 
			this.btnAddCard.Location = new System.Drawing.Point(8, 8);
			this.btnAddCard.Name = "btnAddCard";
			this.btnAddCard.TabIndex = 0;
			this.btnAddCard.Text = "&Add Card";
			this.btnAddCard.Click += new System.EventHandler(this.btnAddCard_Click);
			// 
			// btnCardToBottom
			// 
			this.btnCardToBottom.Location = new System.Drawing.Point(8, 288);
			this.btnCardToBottom.Name = "btnCardToBottom";
			this.btnCardToBottom.TabIndex = 6;
			this.btnCardToBottom.Text = "To &Bottom";
			this.btnCardToBottom.Click += new System.EventHandler(this.btnCardToBottom_Click);
			// 
			// btnCardToTop
			// 
			this.btnCardToTop.Location = new System.Drawing.Point(8, 256);
			this.btnCardToTop.Name = "btnCardToTop";
			this.btnCardToTop.TabIndex = 5;
			this.btnCardToTop.Text = "To &Top";
			this.btnCardToTop.Click += new System.EventHandler(this.btnCardToTop_Click);
			// 
			// VocabForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(550, 319);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCardToBottom,
																		  this.btnCardToTop,
																		  this.btnAddCard,
																		  this.grpDetails,
																		  this.lbCards,
																		  this.btnMoveCardDown,
																		  this.btnMoveCardUp,
																		  this.btnDeleteCard,
																		  this.btnInsertCard});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "VocabForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Vocabulary Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.VocabForm_Closing);
			this.Load += new System.EventHandler(this.VocabForm_Load);
			this.grpDetails.ResumeLayout(false);
			this.grpResponses.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void mnuWebSite_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("IExplore", "http://vocab-site.example/");
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void VocabForm_Load(object sender, System.EventArgs e)
		{
			this.cbCardType.Items.Clear();
			// The combo is Sorted, so the names appear alphabetically and not in enum order; the
			// display text is mapped back to enum names with spaces turned into underscores.
			this.cbCardType.Items.AddRange(Enum.GetNames(typeof(WordTyp)));
			for(int i= 0; i < this.cbCardType.Items.Count; i++)
			{
				// Replace underscores with spaces
				this.cbCardType.Items[i]= ((string)this.cbCardType.Items[i]).Replace('_', ' ');
			}
			// A list always starts with one placeholder card, because the handlers index cards by
			// the current selection and expect it to exist.
			this.NewCard(0, WordTyp.Other);
			this.GenerateCards(0, this.lbCards.Items.Count);
			// A fresh list has nothing to save yet.
			this.mnuSave.Enabled= false;
			// Find Next stays disabled until a search text has been entered through Find.
			this.mnuListFindNext.Enabled= false;
			this.UpdateTitle();
		}

		private void NewCard( int index, WordTyp type )
		{
			// Overload for a text card, used when starting a new list.
			this.NewCard(index, type, false);
		}

		private void NewCard( int index, WordTyp type, bool imageCard )
		{
			// "---" is the placeholder face text; btnFile_Click treats a face of "---" as meaning
			// no image has been chosen yet.
			string lang1= "---";
			Word card= new Word(lang1, new string[]{"---"}, type, imageCard);
			this.cards.Insert(index, card);
			// The label is inserted at the same index as the Word so the two lists stay aligned;
			// labels after it keep their old numbers until GenerateCards rebuilds them.
			lbCards.Items.Insert(index, this.CompleteCardName(index, card));
			// Setting the selection fires lbCards_SelectedIndexChanged, which shows the new card
			// unless callCardIndex is false.
			lbCards.SelectedIndex= index;
		}

		/// <summary>
		/// Builds the list label as a 1-based number, the face text, and the type in brackets. For
		/// an image card only the part after the last backslash is shown. For example, index 2 with
		/// path "C:\\pics\\cat.png" and type Other gives "3. cat.png (Other)".
		/// </summary>
		private string CompleteCardName( int index, Word word )
		{
			// Underscores in the enum name are shown as spaces, matching the combo box entries.
			string name= " ("+word.Type.ToString().Replace('_', ' ')+")";
			if(word.ImageCard)
			{
				string filename= "";
				int start;
				if((start= word.Lang1.LastIndexOf('\\')) >= 0)
				{
					filename= word.Lang1.Substring(start+1);
				}
				else
				{
					filename= word.Lang1;
				}
				name= filename + name;
			}
			else
			{
				name= word.Lang1 + name;
			}
			name= (index+1).ToString() + ". " + name;
			return name;
		}

		private void DisplayCard()
		{
			// Setting cbImageCard.Checked below would otherwise run the image-toggle handler and
			// reset the card.
			this.callCardImage= false;
			// Showing a card fires the name and type handlers, which mark the list as changed;
			// the flag is put back afterwards, since nothing has been edited.
			bool changed= this.mnuSave.Enabled;
			int card= lbCards.SelectedIndex;
			if(card != -1)
			{
				Word word= (Word)cards[card];
				// Assigning the text and the type fires their change handlers, which write the
				// same values back into the card and regenerate its label.
				this.txtCardName.Text= word.Lang1;
				this.cbCardType.SelectedItem= word.Type.ToString().Replace('_', ' ');
				this.lbMeanings.Items.Clear();
				this.lbMeanings.Items.AddRange(word.Lang2);
				// Selecting the first response is valid because every card keeps at least one:
				// Delete is disabled at one response.
				this.lbMeanings.SelectedIndex= 0;
				this.CheckMeaningUpDown();
				if(this.pbCardImage.Image != null)
				{
					// The previous picture is disposed before it is replaced, whichever kind of
					// card follows.
					this.pbCardImage.Image.Dispose();
				}
				if(word.ImageCard)
				{ // Image Card
					this.cbImageCard.Checked= true;
					// Adjust other elements in the dialog
					this.lbFileName.Text= "File";
					this.txtCardName.Enabled= false;
					this.btnFile.Enabled= true;
					try
					{ // Load the image from the file
						// Default to a blank picture
						this.pbCardImage.Image= new System.Drawing.Bitmap(
							this.pbCardImage.Width, 
							this.pbCardImage.Height, 
							PixelFormat.Format32bppPArgb
							);
						using(Graphics g= Graphics.FromImage(this.pbCardImage.Image))
						{
							g.Clear(System.Drawing.Color.White);
							// Use the image file if it can be found
							using(Bitmap image= (Bitmap)Bitmap.FromFile(word.Lang1))
							{
								// The file image is stretched to the 45-by-45 box regardless of
								// its aspect ratio.
								g.DrawImage(
									image, 
									0, 
									0, 
									this.pbCardImage.Width, 
									this.pbCardImage.Height
									);
							}
						}
					}
					catch
					{ // If there is any problem whatsoever, just show a blank picture
						// Any failure, including a missing file or a path of "---", ends here: the
						// partly drawn bitmap is disposed and replaced with a plain white one.
						if(this.pbCardImage.Image != null)
						{
							this.pbCardImage.Image.Dispose();
						}
						this.pbCardImage.Image= new System.Drawing.Bitmap(
							this.pbCardImage.Width, 
							this.pbCardImage.Height, 
							PixelFormat.Format32bppPArgb
							);
						using(Graphics g= Graphics.FromImage(this.pbCardImage.Image))
						{
							g.Clear(System.Drawing.Color.White);
						}
					}
				}
				else
				{ // Vocab Card
					this.cbImageCard.Checked= false;
					// Adjust other elements in dialog
					this.lbFileName.Text= "Name";
					this.txtCardName.Enabled= true;
					this.btnFile.Enabled= false;
					// Remove the picture
					this.pbCardImage.Image= null;
				}
			}
			// Restores normal checkbox handling and then resets the change flag that the name and
			// type handlers set while the card was being shown.
			this.callCardImage= true;
			this.mnuSave.Enabled= changed;
		}

		/// <summary>
		/// Rebuilds the labels for cards from start up to but not including end, so numbers stay
		/// correct after items shift. It then resets the Delete, Add and Insert buttons for the
		/// current count. If start is not below end, no labels are rebuilt and only the selection
		/// and buttons are refreshed.
		/// </summary>
		private void GenerateCards( int start, int end )
		{
			// Save the selected index
			int index= this.lbCards.SelectedIndex;
			for(int card = start; card < end; card++)
			{ // Regenerate a batch of cards
				Word word= (Word)cards[card];
				this.lbCards.Items[card]= this.CompleteCardName(card, word);
			}
			// Restore the selected index
			this.lbCards.SelectedIndex= index;
			// Turn off the Delete button if there's only one Card
			int length= this.lbCards.Items.Count;
			// Deleting is blocked at one card, so the list can never be emptied from the UI.
			if(length == 1)
			{
				this.btnDeleteCard.Enabled= false;
			}
			else
			{
				this.btnDeleteCard.Enabled= true;
			}
			// Max Cards is an arbitrary limit really, but it's worth having
			if(length == MAX_CARDS)
			{
				this.btnAddCard.Enabled= false;
				this.btnInsertCard.Enabled= false;
			}
			else
			{
				this.btnAddCard.Enabled= true;
				this.btnInsertCard.Enabled= true;
			}
		}

		#region Update Card Details methods
		/// <summary>
		/// Runs on every keystroke and also whenever DisplayCard loads a card's text. It writes the
		/// text straight into the selected Word and relabels only that card.
		/// </summary>
		private void txtCardName_TextChanged(object sender, System.EventArgs e)
		{
			// Indicate that this datum is changed
			mnuSave.Enabled= true;
			int card= lbCards.SelectedIndex;
			Word word= (Word)cards[card];
			word.Lang1= this.txtCardName.Text;
			// Update update card details
			this.callCardIndex= false;
			this.GenerateCards(card, card+1);
			lbCards.SelectedIndex= card;
			this.callCardIndex= true;
		}

		private void cbCardType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            int card = lbCards.SelectedIndex;
            Word word = (Word)cards[card];
			// The combo text is mapped back to an enum name by turning spaces into underscores;
			// the parse ignores case.
			word.Type= (WordTyp)Enum.Parse(typeof(WordTyp), this.cbCardType.SelectedItem.ToString().Replace(' ', '_'), true);
			// Indicate that this datum is changed
			mnuSave.Enabled= true;
			// Update update card details
			this.callCardIndex= false;
			this.GenerateCards(card, card+1);
			lbCards.SelectedIndex= card;
			this.callCardIndex= true;
		}

		private void txtCardName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The trimmed text is what gets stored, so leading and trailing spaces never reach the
			// card.
			this.txtCardName.Text= this.txtCardName.Text.Trim();
			if(this.txtCardName.Text.Length == 0)
			{ // Refuse to send focus away without a Card Name entered
				this.txtCardName.Focus();
				MessageBox.Show("Please input a Card Name.");
				// Cancelling keeps focus in the box until a non-empty name is typed.
				e.Cancel= true;
				return;
			}
			// Set the card name for this card
			Word word= (Word)cards[lbCards.SelectedIndex];
			word.Lang1= this.txtCardName.Text;
			// Update update card details
			this.callCardIndex= false;
			this.GenerateCards(
				lbCards.SelectedIndex, 
				lbCards.SelectedIndex+1
				);
			this.callCardIndex= true;
		}
		#endregion

		#region Card button handlers
		private void btnAddCard_Click(object sender, System.EventArgs e)
		{
			// The new card copies the selected card's type and image flag, so runs of similar
			// cards are quick to enter.
			Word actual= (Word)cards[lbCards.SelectedIndex];
			this.NewCard(
				lbCards.Items.Count, 
				actual.Type, 
				actual.ImageCard
				);
			this.callCardIndex= false;
			// With start past end no labels are rebuilt; the call restores the selection and
			// resets the card button states for the new count.
			this.GenerateCards(1, 0);
			this.callCardIndex= true;
			this.DisplayCard();
			// Indicate that this datum is changed
			this.mnuSave.Enabled= true;
		}

		private void btnInsertCard_Click(object sender, System.EventArgs e)
		{
			// Inserting at the selected index pushes the current card down by one.
			Word actual= (Word)cards[lbCards.SelectedIndex];
			int index= lbCards.SelectedIndex;
			this.NewCard(
				index, 
				actual.Type, 
				actual.ImageCard
				);
			this.callCardIndex= false;
			// Every label from the insert point onward is rebuilt because all of those numbers
			// moved up by one.
			this.GenerateCards(
				index, 
                lbCards.Items.Count 
				);
			this.callCardIndex= true;
			this.DisplayCard();
			// Indicate that this datum is changed
			this.mnuSave.Enabled= true;
		}

		private void btnDeleteCard_Click(object sender, System.EventArgs e)
		{
			Word card= (Word)cards[lbCards.SelectedIndex];
			// Confirm delete operation
			if(MessageBox.Show(
				"\""+card.Lang1+"\" will be removed. Are you sure?", 
				"Delete Card", 
				MessageBoxButtons.YesNo
				) == DialogResult.Yes)
			{ // Card was confirmed for deletion
				this.callCardIndex= false;
				int selection= this.lbCards.SelectedIndex;
				// Removed from both lists at the same index so they stay paired.
				this.lbCards.Items.RemoveAt(selection);
				this.cards.RemoveAt(selection);
				// Change selection point in list if necessary
				if(selection == this.lbCards.Items.Count)
				{
					// If the last card was deleted, the selection moves to the new last card. For
					// example, with four cards and index 3 deleted, the count becomes 3 and index
					// 2 is selected.
					this.lbCards.SelectedIndex= selection-1;
				}
				else
				{
					this.lbCards.SelectedIndex= selection;
				}
				// Regenerate lists
				this.GenerateCards(selection, this.lbCards.Items.Count);
				this.callCardIndex= true;
				// Load new card
				this.DisplayCard();
				// Indicate that the data has changed
				this.mnuSave.Enabled= true;
			}
		}

		private void VocabForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Confirm exit operation if in the middle of making changes
			if(!this.ForcedClose &&
				mnuSave.Enabled &&
				MessageBox.Show(
				"All unsaved changes will be lost. Do you still wish to exit?", 
				"Exit to Title Screen", 
				MessageBoxButtons.YesNo) == DialogResult.No)
			{
				e.Cancel= true;
			}
		}
		#endregion

		#region Miscellaneous methods
		/// <summary>
		/// Runs DisplayCard only when callCardIndex allows it, clearing the flag meanwhile so
		/// reselecting inside DisplayCard cannot loop. It then disables the move buttons that would
		/// push the selection past the first or last card.
		/// </summary>
		private void lbCards_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(callCardIndex)
			{
				callCardIndex= false;
				this.DisplayCard();
				callCardIndex= true;
			}
			if(lbCards.SelectedIndex == 0)
			{
				this.btnMoveCardUp.Enabled= false;
				this.btnCardToTop.Enabled= false;
			}
			else
			{
				this.btnMoveCardUp.Enabled= true;
				this.btnCardToTop.Enabled= true;
			}
			if(lbCards.SelectedIndex == this.lbCards.Items.Count-1)
			{
				this.btnMoveCardDown.Enabled= false;
				this.btnCardToBottom.Enabled= false;
			}
			else
			{
				this.btnMoveCardDown.Enabled= true;
				this.btnCardToBottom.Enabled= true;
			}
		}

		private void btnMoveCardUp_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			// The up button is disabled at index 0, so index-1 is valid here.
			int index= this.lbCards.SelectedIndex;
			// The label and the Word are removed and reinserted one place higher, swapping them
			// with their neighbour in both lists.
			object line= this.lbCards.Items[index];
			object card= this.cards[index];
			this.lbCards.Items.RemoveAt(index);
			this.cards.RemoveAt(index);
			this.lbCards.Items.Insert(index-1, line);
			this.cards.Insert(index-1, card);
			this.callCardIndex= false;
			this.lbCards.SelectedIndex= index-1;
			// Only the two swapped cards changed number; for example, moving index 3 up relabels 2
			// and 3.
			this.GenerateCards(index-1, index+1);
			this.callCardIndex= true;
			this.DisplayCard();
		}

		private void btnMoveCardDown_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			// The down button is disabled on the last card, so index+1 is valid here.
			int index= this.lbCards.SelectedIndex;
			object line= this.lbCards.Items[index];
			object card= this.cards[index];
			this.lbCards.Items.RemoveAt(index);
			this.cards.RemoveAt(index);
			this.lbCards.Items.Insert(index+1, line);
			this.cards.Insert(index+1, card);
			this.callCardIndex= false;
			this.lbCards.SelectedIndex= index+1;
			// Relabels the two swapped positions, index and index+1.
			this.GenerateCards(index, index+2);
			this.callCardIndex= true;
			this.DisplayCard();
		}

		private void lbMeanings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.CheckMeaningUpDown();
		}
		#endregion

		#region Menu bar handlers
		private void mnuProperties_Click(object sender, System.EventArgs e)
		{
			// An empty entry from the dialog is taken as a cancel and leaves the name unchanged.
			InputForm dialog= new InputForm("Name of Vocabulary List:", this.listName, "Properties");
			dialog.ShowDialog(this);
			if(dialog.Input.Length > 0)
			{
				this.listName= dialog.Input;
				// Mark as changed
				this.mnuSave.Enabled= true;
				// Regenerate Title
				this.UpdateTitle();
			}
		}
		#endregion

		#region Responses update methods
		private void btnAddMeaning_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			// Adding at the count appends after the last response.
			int index= this.lbMeanings.Items.Count;
			this.NewMeaning(index);
		}

		/// <summary>
		/// Asks for a response and inserts it at index, treating empty input as a cancel. The
		/// card's Lang2 array is then rebuilt from the list box, so the list box stays the source
		/// of order.
		/// </summary>
		private void NewMeaning( int index )
		{
			InputForm dialog= new InputForm("Meaning:", "", "Add New Meaning");
			dialog.ShowDialog(this);
			if(dialog.Input.Length == 0)
			{ // User cancelled
				return;
			}
			string response= dialog.Input;
			this.lbMeanings.Items.Insert(index, response);
			Word card= (Word)this.cards[this.lbCards.SelectedIndex];
			// A new string array replaces Lang2 rather than editing it in place, because arrays
			// cannot grow.
			ArrayList responses= new ArrayList(this.lbMeanings.Items);
			card.Lang2= (string[])responses.ToArray(typeof(string));
			this.lbMeanings.SelectedIndex= index;
			this.CheckMeaningUpDown();
		}

		/// <summary>
		/// Enables the response buttons for the current selection and count: no move past either
		/// end, no delete below one response, and no add or insert at MAX_MEANINGS.
		/// </summary>
		private void CheckMeaningUpDown()
		{
			// Disable any move buttons that would take it off the top/bottom
			if(this.lbMeanings.SelectedIndex == 0)
			{
				this.btnMoveMeaningUp.Enabled= false;
			}
			else
			{
				this.btnMoveMeaningUp.Enabled= true;
			}
			if(this.lbMeanings.SelectedIndex == this.lbMeanings.Items.Count-1)
			{
				this.btnMoveMeaningDown.Enabled= false;
			}
			else
			{
				this.btnMoveMeaningDown.Enabled= true;
			}
			if(this.lbMeanings.Items.Count == 1)
			{
				this.btnDeleteMeaning.Enabled= false;
			}
			else
			{
				this.btnDeleteMeaning.Enabled= true;
			}
			if(this.lbMeanings.Items.Count == MAX_MEANINGS)
			{
				this.btnAddMeaning.Enabled= false;
				this.btnInsertMeaning.Enabled= false;
			}
			else
			{
				this.btnAddMeaning.Enabled= true;
				this.btnInsertMeaning.Enabled= true;
			}
		}

		private void btnInsertMeaning_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			// Inserting at the selected index places the new response above the current one.
			int index= this.lbMeanings.SelectedIndex;
			this.NewMeaning(index);
		}

		private void lbMeanings_DoubleClick(object sender, System.EventArgs e)
		{
			// The dialog starts with the current text; empty input is treated as a cancel.
			InputForm dialog= new InputForm(
				"Meaning:", 
				lbMeanings.SelectedItem.ToString(), 
				"Edit Meaning"
				);
			dialog.ShowDialog(this);
			if(dialog.Input.Length == 0)
			{ // User cancelled
				return;
			}
			// Mark as changed
			this.mnuSave.Enabled= true;
			int index= this.lbMeanings.SelectedIndex;
			string meaning= dialog.Input;
			lbMeanings.Items[index]= meaning;
			Word card= (Word)this.cards[this.lbCards.SelectedIndex];
			// Edits the existing array element in place, since the count does not change.
			card.Lang2[index]= meaning;
			this.lbMeanings.SelectedIndex= index;
		}

		private void btnDeleteMeaning_Click(object sender, System.EventArgs e)
		{
			Word card= (Word)this.cards[this.lbCards.SelectedIndex];
			int index= this.lbMeanings.SelectedIndex;
			// Confirm delete operation
			if(MessageBox.Show(
				"\""+this.lbMeanings.Items[index].ToString()+"\" will be removed. Are you sure?", 
				"Delete Card", 
				MessageBoxButtons.YesNo
				) == DialogResult.Yes)
			{ // Meaning was confirmed for deletion
				this.lbMeanings.Items.RemoveAt(index);
				// Lang2 is rebuilt from the list box after the removal so both keep the same order
				// and count.
				card.Lang2= (string[])new ArrayList(this.lbMeanings.Items).ToArray(typeof(string));
				// Change selection point in list if necessary
				if(index == this.lbMeanings.Items.Count)
				{
					this.lbMeanings.SelectedIndex= index-1;
				}
				else
				{
					this.lbMeanings.SelectedIndex= index;
				}
				// Indicate that the data has changed
				this.mnuSave.Enabled= true;
				this.CheckMeaningUpDown();
			}
		}

		private void btnMoveMeaningUp_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			int index= this.lbMeanings.SelectedIndex;
			Word card= (Word)this.cards[this.lbCards.SelectedIndex];
			// The up button is disabled on the first response, so index-1 is valid.
			string meaning= card.Lang2[index];
			this.lbMeanings.Items.RemoveAt(index);
			this.lbMeanings.Items.Insert(index-1, meaning);
			// Lang2 is rebuilt from the reordered list box instead of swapping the two array
			// elements.
			card.Lang2= (string[])new ArrayList(this.lbMeanings.Items).ToArray(typeof(string));
			this.lbMeanings.SelectedIndex= index-1;
		}

		private void btnMoveMeaningDown_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			int index= this.lbMeanings.SelectedIndex;
			Word card= (Word)this.cards[this.lbCards.SelectedIndex];
			// The down button is disabled on the last response, so index+1 is valid.
			string meaning= card.Lang2[index];
			this.lbMeanings.Items.RemoveAt(index);
			this.lbMeanings.Items.Insert(index+1, meaning);
			card.Lang2= (string[])new ArrayList(this.lbMeanings.Items).ToArray(typeof(string));
			this.lbMeanings.SelectedIndex= index+1;
		}
		#endregion

		#region Main Menu Methods
		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			// Confirm operation if in the middle of making changes
			if(this.mnuSave.Enabled &&
				MessageBox.Show(
				"All unsaved changes will be lost. Close current list?", 
				"New Vocabulary List", 
				MessageBoxButtons.YesNo) == DialogResult.No)
			{
				return;
			}
			// Clear up all data structures and make new ones
			this.callCardIndex= false;
			lbCards.Items.Clear();
			cards.Clear();
			this.listName= "New Vocabulary List";
			this.cards= new ArrayList();
			this.callCardIndex= true;
			// Create new blank card
			this.NewCard(0, WordTyp.Other);
			// Generate cards
			this.GenerateCards(0, lbCards.Items.Count);
			// Pretend that we don't have any file open
			this.file= null;
			// Indicate that there is no change to save because
			//	the cards were freshly loaded anyway
			this.mnuSave.Enabled= false;
			// Regenerate title to reflect that a new file is open
			this.UpdateTitle();
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			if(this.file == null)
			{ // If no file has been chosen to save to;
				// proceed to save as
				this.mnuSaveAs_Click(sender, e);
				return;
			}
			try
			{
				// FileMode.Create truncates an existing file, so the whole list is rewritten each
				// time.
				this.SaveList(this.file.Open(FileMode.Create, FileAccess.Write));
				// Indicate that there is no change to save because
				//	the cards were just saved anyway
				this.mnuSave.Enabled= false;
			}
			catch(Exception ex)
			{
				// On failure the Save item stays enabled, so the changes still count as unsaved.
				MessageBox.Show(
					"Save was unsuccessful. An error occurred:\n"+ex.Message, 
					"Error!"
					);
			}
		}

		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
			// Displays a SaveFileDialog
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.InitialDirectory = ".";
			saveFileDialog.Filter = 
				"China Land Vocabulary files (*.clv)|*.clv|All files (*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.FileName = "ChinaVocab01";

			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The dialog's OpenFile opens the chosen file for writing; SaveList closes it
					// when done.
					this.SaveList(saveFileDialog.OpenFile());
					// Remember the file as the current open file
					this.file= new FileInfo(saveFileDialog.FileName);
					// Indicate that there is no change to save because
					//	the cards were just saved anyway
					this.mnuSave.Enabled= false;
				}
				catch(Exception ex)
				{
					MessageBox.Show(
						"Save was unsuccessful. An error occurred:\n"+ex.Message, 
						"Error!"
						);
				}
			}
			// Update the caption to reflect changes in the file name
			this.UpdateTitle();
		}

		/// <summary>
		/// Writes the list as text: first the list name, then three lines per card. Those lines are
		/// the face text (with a leading '|' for image cards and any '|' in the text changed to
		/// ':'), the type's enum name, and the responses joined by ", ". Commas inside a response
		/// become '.', so the line can be split on commas again; for example {"big", "large,
		/// great"} is written as "big, large. great".
		/// </summary>
		private void SaveList( Stream strm )
		{
			Word[] words= (Word[])cards.ToArray(typeof(Word));
			TextWriter w= new StreamWriter(strm);
			w.WriteLine(this.listName);
			for(int i= 0; i < words.Length; i++)
			{
				if(words[i].ImageCard)
				{
					w.WriteLine("|"+words[i].Lang1.Replace('|', ':'));
				}
				else
				{
					w.WriteLine(words[i].Lang1.Replace('|', ':'));
				}
				w.WriteLine(words[i].Type.ToString());
				for(int n= 0; n < words[i].Lang2.Length; n++)
				{
					w.Write(words[i].Lang2[n].Replace(',', '.'));
					if(n != words[i].Lang2.Length-1)
					{
						w.Write(", ");
					}
				}
				w.Write(w.NewLine);
			}
			// Closing the writer also closes the stream passed in.
			w.Close();
		}

		/// <summary>
		/// Produces "Vocabulary Editor - " plus the list name, followed by the file name in
		/// brackets when a file is set.
		/// </summary>
		private void UpdateTitle()
		{
			this.Text= "Vocabulary Editor - "+this.listName;
			if(this.file != null)
			{
				this.Text= this.Text+" ("+this.file.Name+")";
			}
		}

		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			// Displays an OpenFileDialog
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = ".";
			openFileDialog.Filter = 
				"China Land Vocabulary files (*.clv)|*.clv|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			openFileDialog.FileName = "ChinaVocab01";
			// Remember information about the current list
			// This might do something about memory if the list is 
			//	pretty large, but who cares
			ArrayList oldCards= new ArrayList(this.cards);
			string oldListName= this.listName;
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Confirm discard operation if in the middle of edits
				if(this.mnuSave.Enabled && 
					MessageBox.Show(
					"All unsaved changes in current list will be lost. Are you sure?", 
					"New Vocabulary List", 
					MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
				TextReader r= null;
				try
				{

					r= new StreamReader(openFileDialog.OpenFile());
					this.listName= r.ReadLine();
					// The selection handler is held off while both lists are cleared and refilled.
					this.callCardIndex= false;
					lbCards.Items.Clear();
					this.cards.Clear();
					int count= 0;
					string lang1;
					WordTyp type;
					string[] lang2;
					do
					{
						// Each card is read as three lines: face text, type name, then
						// comma-separated responses. A missing line or an unknown type name
						// throws, which lands in the catch below.
						lang1= r.ReadLine();
						type= (WordTyp)Enum.Parse(typeof(WordTyp), r.ReadLine(), true);
						// At most MAX_MEANINGS pieces are made; any further commas stay inside the
						// last piece.
						lang2= r.ReadLine().Split(new Char[]{','}, MAX_MEANINGS);
						for(int i= 0; i < lang2.Length; i++)
						{
							lang2[i]= lang2[i].Trim();
						}
						this.cards.Add(new Word(lang1, lang2, type));
						// Placeholder labels keep the two lists the same length; GenerateCards
						// fills in the real text afterwards.
						lbCards.Items.Add("");
						count++;
					} while(r.Peek() > -1 && count < MAX_CARDS);
					r.Close();
					this.file= new FileInfo(openFileDialog.FileName);
					// Indicate that nothing has changed
					mnuSave.Enabled= false;
				}
				catch
				{
					if(r != null)
					{
						r.Close();
					}
					MessageBox.Show("Not a valid China Land vocabulary file.", "Error :(");
					// Restore old data structures
					this.cards= oldCards;
					this.listName= oldListName;
					lbCards.Items.Clear();
					for(int i= 0; i < oldCards.Count; i++)
					{
						lbCards.Items.Add("");
					}
				}
				// Regenerate all cards
				lbCards.SelectedIndex= 0;
				this.GenerateCards(0, lbCards.Items.Count);
				callCardIndex= true;
				DisplayCard();
				// Update the caption to reflect changes in the file name
				this.UpdateTitle();
			}

		}

		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			// I wish there was a way to point at a specific page in the help file, 
			// but there doesn't seem to be one.
			Help.ShowHelp(this, Application.StartupPath+"\\Knuckles.chm");
		}
		#endregion

		#region List moving buttons
		private void btnCardToTop_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			// Moves the selected card to index 0, shifting the cards above it down by one.
			int index= this.lbCards.SelectedIndex;
			object line= this.lbCards.Items[index];
			object card= this.cards[index];
			this.lbCards.Items.RemoveAt(index);
			this.cards.RemoveAt(index);
			this.lbCards.Items.Insert(0, line);
			this.cards.Insert(0, card);
			this.callCardIndex= false;
			this.lbCards.SelectedIndex= 0;
			// Positions 0 through the old index all changed number; cards below the old index did
			// not.
			this.GenerateCards(0, index+1);
			this.callCardIndex= true;
			this.DisplayCard();
		}

		private void btnCardToBottom_Click(object sender, System.EventArgs e)
		{
			// Mark as changed
			this.mnuSave.Enabled= true;
			// Moves the selected card to the end, shifting the cards after it up by one.
			int index= this.lbCards.SelectedIndex;
			object line= this.lbCards.Items[index];
			object card= this.cards[index];
			this.lbCards.Items.RemoveAt(index);
			this.cards.RemoveAt(index);
			this.lbCards.Items.Add(line);
			this.cards.Add(card);
			this.callCardIndex= false;
			this.lbCards.SelectedIndex= this.lbCards.Items.Count-1;
			// Labels from the old index to the end are rebuilt, since each of those positions
			// changed.
			this.GenerateCards(index, this.lbCards.Items.Count);
			this.callCardIndex= true;
			this.DisplayCard();
		}
		#endregion

		private void mnuListReverse_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(
				"List order will be changed. Are you sure?", 
				"Reverse List", 
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				this.callCardIndex= false;
				int selection= this.lbCards.SelectedIndex;
				// Reverse list order
				this.cards.Reverse();
				// Change selection
				this.lbCards.SelectedIndex= this.lbCards.Items.Count-selection-1;
				// Regenerate lists
				this.GenerateCards(0, this.lbCards.Items.Count);
				this.callCardIndex= true;
				// Load new card
				this.DisplayCard();
				// Indicate that the data has changed
				this.mnuSave.Enabled= true;
			}
		}

		private void mnuListRandomise_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(
				"List order will be changed. Are you sure?", 
				"Randomise List", 
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				this.callCardIndex= false;
				// Reorder list
				ArrayList newOrder= new ArrayList();
				// Initialise all elements in new list to null
				for(int i= 0; i < this.lbCards.Items.Count; i++)
				{
					// Null marks a free slot in the new order.
					newOrder.Add(null);
				}
				// For every element in the old list
				for(int i= 0; i < this.lbCards.Items.Count; i++)
				{
					// Roll a die until you get an empty place in the new list
					int place;
					do
					{
						// Each card takes a random free slot by drawing until an empty one turns
						// up, so every card is placed exactly once; draws take longer as the slots
						// fill.
						place= Knuckles.Game.Rnd.Next(this.lbCards.Items.Count);
					} while(newOrder[place] != null);
					// Assign element to the new list
					newOrder[place]= this.cards[i];
				}
				this.cards= newOrder;
				// The previously selected card is not followed; selection resets to the top.
				this.lbCards.SelectedIndex= 0;
				// Regenerate lists
				this.GenerateCards(0, this.lbCards.Items.Count);
				this.callCardIndex= true;
				// Load new card
				this.DisplayCard();
				// Indicate that the data has changed
				this.mnuSave.Enabled= true;
			}
		}

		private void mnuCardsFlip_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(
				"Only the first Response of each Card will be used. Are you sure?",
				"Flip All Cards", 
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Each card is replaced by a new one whose face is its first response and whose
				// only response is its old face; any other responses are dropped, as the prompt
				// warns.
				int selection= this.lbCards.SelectedIndex;
				this.callCardIndex= false;
				ArrayList newcards= new ArrayList();
				for(int i = 0; i < this.lbCards.Items.Count; i++)
				{
					Word word= (Word)this.cards[i];
					newcards.Add(new Word(
						word.Lang2[0], 
						new string[]{word.Lang1}, 
						word.Type
						));
				}
				this.cards= newcards;
				this.lbCards.SelectedIndex= selection;
				this.GenerateCards(0, this.lbCards.Items.Count);
				this.callCardIndex= true;
				this.DisplayCard();
				// Indicate that the data has changed
				this.mnuSave.Enabled= true;
			}
		}

		/// <summary>
		/// Checks for duplicate entries in the current list
		/// </summary>
		private void mnuListValidate_Click(object sender, System.EventArgs e)
		{
			ArrayList report= new ArrayList();
			// Compares every pair once, i before j; matching ignores case and surrounding spaces
			// and requires the same type.
			for(int i= 0; i < this.lbCards.Items.Count-1; i++)
			{
				Word cardi= (Word)this.cards[i];
				// The entry keeps the enum name with underscores, unlike the list labels.
				string entry= cardi.Lang1 + " (" + cardi.Type.ToString() + ")";
				for(int j= i+1; j < this.lbCards.Items.Count; j++)
				{
					Word cardj= (Word)this.cards[j];
					if(cardi.Lang1.ToLower().Trim() == cardj.Lang1.ToLower().Trim()
						&& cardi.Type == cardj.Type
						&& !report.Contains(entry))
					{
						report.Add(entry);
					}
				}
			}
			if(report.Count > 0)
			{
				string message= String.Join("\n", (string[])report.ToArray(typeof(string)));
				MessageBox.Show(
					this, 
					"Duplicate entries found:\n\n" + message, 
					"Validation"
					);
			}
			else
			{
				MessageBox.Show(
					this, 
					"No duplicates found.", 
					"Validation"
					);
			}
		}

		private void mnuListAppend_Click(object sender, System.EventArgs e)
		{
			int selection= this.lbCards.SelectedIndex;
			// Displays an OpenFileDialog
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.InitialDirectory = ".";
			openFileDialog.Filter = 
				"China Land Vocabulary files (*.clv)|*.clv|All files (*.*)|*.*";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			openFileDialog.FileName = "ChinaVocab01";
			// This might do something about memory if the list is 
			//	pretty large, but who cares
			ArrayList oldCards= new ArrayList(this.cards);
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				TextReader r= null;
				try
				{

					r= new StreamReader(openFileDialog.OpenFile());
					// Skip description
					r.ReadLine();
					this.callCardIndex= false;
					// The count starts at the current size, so MAX_CARDS limits the combined list
					// and not just the appended part.
					int count= this.cards.Count;
					string lang1;
					WordTyp type;
					string[] lang2;
					do
					{
						lang1= r.ReadLine();
						type= (WordTyp)Enum.Parse(typeof(WordTyp), r.ReadLine(), true);
						lang2= r.ReadLine().Split(new Char[]{','}, MAX_MEANINGS);
						for(int i= 0; i < lang2.Length; i++)
						{
							lang2[i]= lang2[i].Trim();
						}
						this.cards.Add(new Word(lang1, lang2, type));
						lbCards.Items.Add("");
						count++;
					} while(r.Peek() > -1 && count < MAX_CARDS);
					r.Close();
					// Indicate that there are new cards in memory
					this.mnuSave.Enabled= true;
				}
				catch
				{
					if(r != null)
					{
						r.Close();
					}
					MessageBox.Show("Not a valid China Land vocabulary file.", "Error :(");
					// Restore old data structures
					this.cards= oldCards;
					this.lbCards.Items.Clear();
					for(int i= 0; i < this.cards.Count; i++)
					{
						this.lbCards.Items.Add("");
					}
				}
				// Regenerate all cards
				lbCards.SelectedIndex= selection;
				this.GenerateCards(0, this.lbCards.Items.Count);
				this.callCardIndex= true;
				// Update the caption to reflect changes in the file name
				this.UpdateTitle();
			}
		}

		private void mnuListFind_Click(object sender, System.EventArgs e)
		{
			InputForm dialog= new InputForm("Search Text:", this.searchText, "Find");
			dialog.ShowDialog(this);
			if(dialog.Input.Length > 0)
			{
				this.mnuListFindNext.Enabled= true;
				// The entered text is stored for Find Next and used at once.
				this.FindText(this.searchText= dialog.Input);
			}
		}

		private void mnuListFindNext_Click(object sender, System.EventArgs e)
		{
			this.FindText(this.searchText);
		}

		/// <summary>
		/// Searches forward from the card after the selection, wrapping past the end to index 0. A
		/// card matches if its face or any response contains the text, ignoring case. A response
		/// match also selects that response. The search stops with a message after checking the
		/// selected card itself. For example, with 5 cards and index 3 selected, the order checked
		/// is 4, 0, 1, 2, 3.
		/// </summary>
		private void FindText( string searchText )
		{
			int start= this.lbCards.SelectedIndex + 1;
			do
			{
				if(start == this.lbCards.Items.Count)
				{
					start= 0;
				}
				Word word= (Word)this.cards[start];
				if(word.Lang1.ToLower().IndexOf(searchText.ToLower()) >= 0)
				{
					this.lbCards.SelectedIndex= start;
					return;
				}
				for(int i= 0; i < word.Lang2.Length; i++)
				{
					if(word.Lang2[i].ToLower().IndexOf(searchText.ToLower()) >= 0)
					{
						this.lbCards.SelectedIndex= start;
						this.lbMeanings.SelectedIndex= i;
						return;
					}
				}
				// The starting card is checked last, so a match on the current card is found only
				// after one full pass.
				if(start == this.lbCards.SelectedIndex)
				{
					MessageBox.Show(this, "\""+searchText+"\" could not be found.");
					return;
				}
				start++;
			}
			while(true);
		}

		private void cbImageCard_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.callCardImage)
			{
				Word word= (Word)this.cards[this.lbCards.SelectedIndex];
				// Switching between image and text card resets the face to the "---" placeholder,
				// since a path and a word are not interchangeable.
				word.ImageCard= this.cbImageCard.Checked;
				word.Lang1= "---";
				// DisplayCard adjusts the name box, the file button and the picture for the new
				// kind of card.
				this.DisplayCard();
				// Indicate that the data has changed
				this.mnuSave.Enabled= true;
			}
		}

		private void btnFile_Click(object sender, System.EventArgs e)
		{
			Word card= (Word)this.cards[this.lbCards.SelectedIndex];
			OpenFileDialog dialog= new OpenFileDialog();
			dialog.InitialDirectory= "./Images/";
			dialog.Filter= "Image Files(*.BMP;*.JPG;*.GIF;*.PNG;*.TIFF;*.EXIF)"
							+"|*.BMP;*.JPG;*.GIF;*.PNG;*.TIFF;*.EXIF|All files (*.*)|*.*";
			dialog.FilterIndex= 1;
			dialog.RestoreDirectory= true;
			// Suggests a starting file name: the current path if one is set, otherwise the list
			// file's name without ".clv" plus "-" and the card index (for example "verbs.clv" and
			// card 4 give "verbs-4"), otherwise "image" plus the index.
			if(card.Lang1 != "---")
			{
				dialog.FileName = card.Lang1;
			}
			else if(this.file != null)
			{
				dialog.FileName = 
					this.file.Name.Replace(".clv", "")+"-"+this.lbCards.SelectedIndex;
			}
			else
			{
				dialog.FileName = "image"+this.lbCards.SelectedIndex;
			}
			if(dialog.ShowDialog() == DialogResult.OK)
			{
				// Setting the name box fires its change handler, which also stores the path and
				// marks the list as changed; the next line sets the same value directly.
				this.txtCardName.Text= dialog.FileName;
				card.Lang1= dialog.FileName;
				this.DisplayCard();
			}
		}
	}
}

/*
 * Shows one card as a bitmap in a PictureBox that fills the control. Setting Card or Type reloads
 * the image from a file next to the executing assembly. The path is the assembly folder, an
 * Images/Cards subfolder, the card's Text and a suffix chosen by the picture type. Nothing is
 * loaded while the card is null or the type is None.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PokerProfile.Data.Cards;

namespace PokerProfileBuilder.UI {
	/// <summary>
	/// Represents a control to view a card.
	/// </summary>
	public class CardView : System.Windows.Forms.UserControl {
		/// <summary>
		/// The backslashes are replaced by the platform's separator when the path is built, so the
		/// same value works on any OS.
		/// </summary>
		private static string pathImages = "\\Images\\Cards\\";
		public PictureType Type
		{
			get { return this.pictureType; }
			set
			{
				this.pictureType = value;
				this.LoadImage();
			}
		}

		public enum PictureType : uint { None, Small, Large, SmallFourColorDeck, LargeFourColorDeck };

		private System.Windows.Forms.PictureBox pictureBox1;
		private PokerProfile.Data.Cards.Card card;
		private PictureType pictureType = PictureType.None;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PokerProfile.Data.Cards.Card Card {
			get { return card; }
			set {
				card = value;
				// apply to View
				this.LoadImage();
			}
		}

		public CardView()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Sets the field directly, so no image appears until Card or Type is assigned.
		/// </summary>
		public CardView(PokerProfile.Data.Cards.Card card) : this() {
			this.card = card;
		}

		public CardView(PokerProfile.Data.Cards.Card card, PictureType pictureType) : this(card) {
			this.pictureType = pictureType;
		}

		private void LoadImage() {
			// bail out if we got no card or view :)
			if (this.card != null && this.pictureType != PictureType.None) {
				string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
				path = System.IO.Path.GetDirectoryName(path);
				// Example: a card whose Text is T, shown as SmallFourColorDeck, maps to <assembly
				// folder>/Images/Cards/T4_small.bmp.
				path += pathImages.Replace('\\', Path.DirectorySeparatorChar);
				path += this.card.Text;
				switch(this.Type) {
				case PictureType.Large:
					path += ".bmp";
					break;
				case PictureType.LargeFourColorDeck:
					path += "4.bmp";
					break;
				case PictureType.Small:
					path += "_small.bmp";
					break;
				case PictureType.SmallFourColorDeck:
					path += "4_small.bmp";
					break;
				}
				// The exception leaves the field updated but keeps the previous image on screen;
				// it surfaces from the Card or Type setter.
				if (!File.Exists(path)) {
					throw new System.IO.FileNotFoundException("Image file for the passed card not found.", path);
				}
				// Releases the old Bitmap before replacing it, so repeated changes do not keep old
				// images alive until finalization.
				if (this.pictureBox1.Image != null) {
					this.pictureBox1.Image.Dispose();
				}
				this.pictureBox1.Image = new Bitmap(path);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(150, 150);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// CardView
			// 
			this.Controls.Add(this.pictureBox1);
			this.Name = "CardView";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

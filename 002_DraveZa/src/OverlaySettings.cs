/*
 * Defines the XML-serializable model for overlay layouts: OverlaySettings holds a version and a
 * list of OverlayTemplate, each template holds its transparency settings and a list of
 * OverlayArea, and each area describes one rectangle with its text, colors, border, font and
 * optional background image. Types that XmlSerializer cannot write directly are marked XmlIgnore
 * and mirrored by companion properties: colors as ARGB integers, the font as a GDI LOGFONT and the
 * image as PNG bytes. The collection properties hand out arrays and rebuild the internal lists on
 * assignment.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using DraveZa.Properties;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace DraveZa
{
  public class OverlaySettings
  {
		[XmlAttribute()]
		public string Version
    {
      get { return version; }
      set { version = value; }
    }

    private string version = String.Empty;
    private List<OverlayTemplate> templates = new List<OverlayTemplate>();
    /// <summary>
    /// The getter returns a new array on each call, so adding to or replacing elements of the
    /// result leaves the list unchanged, though the templates themselves are shared references. A
    /// null or empty assignment leaves the list empty.
    /// </summary>
    public OverlayTemplate[] Templates
    {
      get { return templates.ToArray(); }
      set 
      { 
          templates.Clear();
          if (value != null && value.Length > 0)
              templates.AddRange(value);
      }
    }
  }

  public class OverlayArea
  {
		[XmlAttribute()]
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public string GroupName
    {
      get { return groupName; }
      set { groupName = value; }
    }

    public string ItemName
    {
      get { return itemName; }
      set { itemName = value; }
    }
    
    /// <summary>
    /// The font is stored through this LOGFONT because Font itself is not serialized. The getter
    /// builds a new font handle on every read and deletes it once read.
    /// </summary>
    public Gdi32.LOGFONT LFont
    {
      get 
      {
        Gdi32.LOGFONT rv = new Gdi32.LOGFONT();
        IntPtr hfont = font.ToHfont();
        Gdi32.GetLogFont(hfont, new IntPtr(Marshal.SizeOf(typeof(Gdi32.LOGFONT))), ref rv);
        Gdi32.DeleteObject(hfont);
        return rv; 
      }
      set 
      {
        font = Font.FromLogFont(value);
      }
    }

		[XmlAttribute()]
    public int BorderWidth
    {
      get { return borderWidth; }
      set { borderWidth = value; }
    }

    [XmlIgnore()]
    public Color TextColor
    {
        get { return textColor; }
        set { textColor = value; }
    }

		[XmlAttribute()]
    public int TextColorRGB
    {
        // ToArgb packs alpha, red, green and blue into one int, so Color.Black gives -16777216
        // (0xFF000000). FromArgb restores the same components, but the result no longer equals the
        // named color under Equals.
        get { return textColor.ToArgb(); }
        set { textColor = Color.FromArgb(value); }
    }

    [XmlIgnore()]
    public Color BackgroundColor
    {
        get { return backgroundColor; }
        set { backgroundColor = value; }
    }

		[XmlAttribute()]
    public int BackgroundColorRGB
    {
        get { return backgroundColor.ToArgb(); }
        set { backgroundColor = Color.FromArgb(value); }
    }

    [XmlIgnore()]
    public Color BorderColor
    {
      get { return borderColor; }
      set { borderColor = value; }
    }

		[XmlAttribute()]
    public int BorderColorRGB
    {
      get { return borderColor.ToArgb(); }
      set { borderColor = Color.FromArgb(value); }
    }

    public Rectangle Location
    {
      get { return location; }
      set { location = value; }
    }

		[XmlAttribute()]
    public bool ClientRelative
    {
      get { return clientRelative; }
      set { clientRelative = value; }
    }

		[XmlAttribute()]
    public bool Visible
    {
      get { return visible; }
      set { visible = value; }
    }

		[XmlAttribute()]
    public bool ShowBackground
    {
      get { return showBackground; }
      set { showBackground = value; }
    }

    [XmlIgnore()]
    public Bitmap BackgroundImage
    {
      get { return backgroundImage; }
      set { backgroundImage = value; }
    }

    /// <summary>
    /// Encodes the bitmap as PNG on every read and returns null when there is no image.
    /// </summary>
    public byte[] BackgroundImageBytes
    {
      get
      {
        byte[] rv = null;
        
        if (backgroundImage != null)
        {
          MemoryStream stream = new MemoryStream();
          backgroundImage.Save(stream, ImageFormat.Png);
          rv = stream.ToArray();
        }

        return rv;
      }
      set
      {
        // Null or empty input clears the image. The stream is left open because an image made by
        // Image.FromStream reads from it for its lifetime, and the as cast yields null if the
        // decoded image is not a Bitmap.
        if (value != null && value.Length > 0)
        {
          MemoryStream stream = new MemoryStream(value);
          backgroundImage = Image.FromStream(stream) as Bitmap;
        }
        else
        {
          backgroundImage = null;
        }
      }
    }

    [XmlAttribute()]
    public ContentAlign ContentAlign
    {
      get { return contentAlign; }
      set { contentAlign = value; }
    }

    [XmlIgnore()]
    public Font Font
    {
      get { return font; }
      set { font = value; }
    }

    public Point AlignPoint
    {
      get { return alignPoint; }
      set { alignPoint = value; }
    }

    public Point ClientOffset
	{
		get { return clientOffset; }
		set { clientOffset = value; }
	}

    private string name;
    private string groupName;
    private string itemName;
    private Rectangle location;
    /// <summary>
    /// New areas start visible, client-relative and centred, with black text and a black border on
    /// a white background in 8-point Tahoma.
    /// </summary>
    private bool visible = true;
    private bool showBackground;
    private Bitmap backgroundImage; // not serialized
    private int borderWidth;
    private bool clientRelative = true;
    private ContentAlign contentAlign = ContentAlign.Center;
    Font font = new Font("Tahoma", 8.0f);
    Color textColor = Color.Black;
    Color backgroundColor = Color.White;
    Color borderColor = Color.Black;
    Point alignPoint = new Point(-1, -1);
    Point clientOffset = new Point(0, 0);
  }

  public class OverlayTemplate
  {
		[XmlAttribute()]
    public byte Alpha
    {
      get { return alpha; }
      set { alpha = value; }
    }

    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    [XmlIgnore()]
    public Color TransparentColor
    {
        get { return transparentColor; }
        set { transparentColor = value; }
    }

		[XmlAttribute()]
    public int TransparentColorRGB
    {
        get { return transparentColor.ToArgb(); }
        set { transparentColor = Color.FromArgb(value); }
    }

    public OverlayArea[] Areas
    {
      get { return areas.ToArray(); }
      set { areas.Clear(); if (value != null && value.Length > 0) areas.AddRange(value); }
    }

    private List<OverlayArea> areas = new List<OverlayArea>();
    /// <summary>
    /// Three-component FromArgb sets full alpha, so this default serializes through
    /// TransparentColorRGB as 0xFF008080, which is -16744320.
    /// </summary>
    private Color transparentColor = Color.FromArgb(0, 128, 128);
    private byte alpha = 0;
    private string name;
  }
}

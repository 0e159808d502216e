/*
 * Stores a character's nine appearance traits as bytes plus a message and an owner, and exposes
 * them through the description, menu and serialization interfaces. Traits map to
 * AppearanceGenerator.Traits indices 0 to 8 in the order style, skin, hair, eye, angel, horn,
 * wings, tail, expression, and the constructors, GetAttributes, ExchangeAttributes, BinaryWrite
 * and BinaryRead all keep that order. Thumbnails come from the owner, so SetOwner or AssignOwner
 * must run before GetThumbnail. Being a struct, changes apply only to the copy they are made on.
 */
using System.IO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using Base;

using PlatformBase;

public struct ObjectData : IMenuProvider, IBinaryWritable, IDescriptible, IDescriptibleBase
{
    /// <summary>
    /// Written ahead of each record and read back and discarded by BinaryRead.
    /// </summary>
    static int BinaryID = 0;

    /// <summary>
    /// Set by SetMode, read by GetMode, -1 after construction; not serialized.
    /// </summary>
    int m_NetID;

    byte m_Style;
    byte m_Skin;
    byte m_Hair;
    byte m_Eye;
    byte m_Angel;
    byte m_Horn;
    byte m_Wings;
    byte m_Tail;
    byte m_Expression;
    string m_Message;
    Gardener m_Owner;

    /// <summary>
    /// One static menu shared by every instance; CreateMenu returns it whatever arguments it gets.
    /// </summary>
    public static DescriptionMenuItem defaultMenu = new CharacterMenuEntry(ServiceLocator.GetDynamicMenuManager(), null, null, null, null);

    public ObjectData(
        int style, int skin, int hair, int eye, int angel, int horn, int wings, int tail, int expression,
        string message)
        : this()
    {
        // Each cast keeps only the low eight bits in an unchecked context, so 300 would be stored
        // as 44.
        m_Style = (byte)style;
        m_Skin = (byte)skin;
        m_Hair = (byte)hair;
        m_Eye = (byte)eye;
        m_Angel = (byte)angel;
        m_Horn = (byte)horn;
        m_Wings = (byte)wings;
        m_Tail = (byte)tail;
        m_Expression = (byte)expression;
        m_Message = message;

        m_NetID = -1;
        m_Owner = null;
    }

    /// <summary>
    /// Traits must hold at least nine entries, indices 0 to 8.
    /// </summary>
    public ObjectData(AppearanceGenerator person, string message) 
         :this(person.Traits[0], person.Traits[1], person.Traits[2], person.Traits[3], person.Traits[4], 
            person.Traits[5], person.Traits[6], person.Traits[7], person.Traits[8],
            message)
    {   }

    public AppearanceGenerator ExchangeAttributes(AppearanceGenerator p)
    {
        // Captured before any field is overwritten so the caller receives the previous appearance.
        AppearanceGenerator oldSetPerson = GetAttributes();
        m_Style = (byte)p.Traits[0];
        m_Skin  = (byte)p.Traits[1];
        m_Hair  = (byte)p.Traits[2];
        m_Eye   = (byte)p.Traits[3];
        m_Angel = (byte)p.Traits[4];
        m_Horn  = (byte)p.Traits[5];
        m_Wings = (byte)p.Traits[6];
        m_Tail  = (byte)p.Traits[7];
        m_Expression = (byte)p.Traits[8];
        return oldSetPerson;
    }

    #region IBinaryWritable Members

    public void BinaryWrite(BinaryWriter writer)
    {
        writer.Write(BinaryID);

        writer.Write(m_Style);
        writer.Write(m_Skin);
        writer.Write(m_Hair);
        writer.Write(m_Eye);
        writer.Write(m_Angel);
        writer.Write(m_Horn);
        writer.Write(m_Wings);
        writer.Write(m_Tail);
        writer.Write(m_Expression);
        // BinaryWriter.Write(string) throws ArgumentNullException when m_Message is null, so a
        // message must be set before writing.
        writer.Write(m_Message);
    }

    public void BinaryRead(BinaryReader reader)
    {
        int id = reader.ReadInt32();

        m_Style = reader.ReadByte();
        m_Skin = reader.ReadByte();
        m_Hair = reader.ReadByte();
        m_Eye = reader.ReadByte();
        m_Angel = reader.ReadByte();
        m_Horn = reader.ReadByte();
        m_Wings = reader.ReadByte();
        m_Tail = reader.ReadByte();
        m_Expression = reader.ReadByte();
        m_Message = reader.ReadString();
    }

    #endregion

    #region IDescriptible Members

    public IObjectDescription GetGenericDescription()
    {
        return GameUtilities.BuildObjectDescription(GetDescriptionText());
    }

    public Texture2D GetThumbnail()
    {
        // Throws NullReferenceException when no owner has been set; BinaryRead does not restore
        // m_Owner either.
        return m_Owner.PictureTex;
    }

    public Texture2D GetThumbnailBackground()
    {
        return null;
    }

    public void DrawSpecificDetails(ref Vector2 pos, SpriteBatch sb, SpriteFont font)
    {
    }

    public int GetLayer()
    {
        return 0;
    }

    #endregion

    #region IMenuProvider Members

    public DynamicMenu CreateMenu(Gardener owner, MenuContext pm, MenuContext ps)
    {
        return defaultMenu;
    }

    public void SetMode(int id)
    {
        m_NetID = id;
    }

    public int GetMode()
    {
        return m_NetID;
    }

    #endregion

    #region Accessors

    public Texture2D GetIcon()
    {
        return null;
    }

    public Texture2D GetIconBackground()
    {
        return null;
    }

    public AppearanceGenerator GetAttributes()
    {
        int[] selection = new int[9];

        selection[0] = m_Style;
        selection[1] = m_Skin;
        selection[2] = m_Hair;
        selection[3] = m_Eye;
        selection[4] = m_Angel;
        selection[5] = m_Horn;
        selection[6] = m_Wings;
        selection[7] = m_Tail;
        selection[8] = m_Expression;
        
        return new AppearanceGenerator(selection);
    }

    /// <summary>
    /// Returns the same string as GetLabel.
    /// </summary>
    public string GetDescriptionText()
    {
        return m_Message;
    }

    public int GetSellValue()
    {
        return 0;
    }

    public int GetPrice()
    {
        return 0;
    }

    public void AssignOwner(Gardener hc)
    {
        SetOwner(hc);
    }

    public Gardener GetOwner()
    {
        return m_Owner;
    }

    public void SetOwner(Gardener hc)
    {
        m_Owner = hc;
    }

    public string GetLabel()
    {
        return m_Message;
    }

    #endregion
}

/// <summary>
/// Mutable value type holding one block's slot kind, material flags, a byte value range, size,
/// margin, sprite-sheet row and column, frame count and a point set, each reached through a Get/Set
/// pair. Two setters are tied to width: a sheet row other than 54 or a sheet column other than 58
/// resets width to 10 before the new value is stored. Because this is a struct, a setter called on
/// a copy leaves the original unchanged.
/// </summary>
public struct ItemData
{
    private BlockType _slot;
    private BlockFlag _material;
    private byte _minValue;
    private byte _maxValue;
    private byte _width;
    private byte _height;
    private byte _margin;
    private byte _sheetRow;
    private byte _sheetColumn;
    private byte _frameCount;
    public PointSet extraData;

    /// <summary>
    /// The argument is never read. The defaults match the values the width rule treats as neutral:
    /// 10 by 10, margin 8, row 54, column 58 and 10 frames.
    /// </summary>
    public ItemData(int unused)
    {
        _slot = BlockType.None;
        _material = 0;
        _minValue = 0;
        _maxValue = 0;
        _width = 10;
        _height = 10;
        _margin = 8;
        _sheetRow = 54;
        _sheetColumn = 58;
        _frameCount = 10;
        extraData = default(PointSet);
    }

    /// <summary>
    /// Stores every argument as given, without the width reset that SetSheetRow and SetSheetColumn
    /// apply, so any row, column and width can be combined here. extraData starts at its default.
    /// </summary>
    public ItemData(BlockType slot, BlockFlag material, byte minValue, byte maxValue, byte width, byte height, byte margin, byte sheetRow, byte sheetColumn, byte frameCount)
    {
        _slot = slot;
        _material = material;
        _minValue = minValue;
        _maxValue = maxValue;
        _width = width;
        _height = height;
        _margin = margin;
        _sheetRow = sheetRow;
        _sheetColumn = sheetColumn;
        _frameCount = frameCount;
        extraData = default(PointSet);
    }

    public BlockType GetSlot()
    {
        return _slot;
    }

    public void SetSlot(BlockType slot)
    {
        _slot = slot;
    }

    public BlockFlag GetMaterial()
    {
        return _material;
    }

    public void SetMaterial(BlockFlag material)
    {
        _material = material;
    }

    public byte GetMinValue()
    {
        return _minValue;
    }

    public void SetMinValue(byte value)
    {
        _minValue = value;
    }

    public byte GetMaxValue()
    {
        return _maxValue;
    }

    public void SetMaxValue(byte value)
    {
        _maxValue = value;
    }

    public byte GetWidth()
    {
        return _width;
    }

    public void SetWidth(byte value)
    {
        _width = value;
    }

    public byte GetHeight()
    {
        return _height;
    }

    public void SetHeight(byte value)
    {
        _height = value;
    }

    public byte GetMargin()
    {
        return _margin;
    }

    public void SetMargin(byte value)
    {
        _margin = value;
    }

    public byte GetSheetRow()
    {
        return _sheetRow;
    }

    public void SetSheetRow(byte value)
    {
        // Any row other than 54 forces width back to 10 and drops a width set earlier. For
        // example, SetWidth(20) followed by SetSheetRow(3) leaves width 10, so set a custom width
        // after the row.
        if (value != 54)
            SetWidth((byte)10);
        _sheetRow = value;
    }

    public byte GetSheetColumn()
    {
        return _sheetColumn;
    }

    public void SetSheetColumn(byte value)
    {
        // Same rule as SetSheetRow, but keyed to column 58.
        if (value != 58)
            SetWidth((byte)10);
        _sheetColumn = value;
    }

    public byte GetFrameCount()
    {
        return _frameCount;
    }

    public void SetFrameCount(byte value)
    {
        _frameCount = value;
    }
}

/*
 * Stores two bytes and writes them to a binary stream or reads them back, always first byte then
 * second, so a read after a write restores both values in order.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

public struct BytePair : Base.IBinaryWritable
{
	public byte FirstByte;
	public byte SecondByte;

	public BytePair(byte progress, byte maxProgress)
	{
        FirstByte = progress;
        SecondByte = maxProgress;
	}

    public void BinaryWrite(System.IO.BinaryWriter writer)
	{
        writer.Write(FirstByte);
        writer.Write(SecondByte);
	}

    public void BinaryRead(System.IO.BinaryReader reader)
	{
        FirstByte  = reader.ReadByte();
        SecondByte = reader.ReadByte();
	}
}

/*
 * Two small interfaces: one takes a zoom scale, and one sets and reads brightness.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;

public interface IScaleSetter
{
    void SetScale(float Zoom);
}

public interface IBrightnessControl
{
    void Brightness(float brightness);
    float Brightness();
}

/*
 * Three interfaces, each overloading one name as an int setter and a parameterless getter, mostly
 * returning float.
 */
using System;
using PlatformBase;
using Base;

public interface IIntensityControl
{
    void Intensity(int intensity);
    float Intensity();
}

public interface ISelectionProvider
{
    void Selection(int selection);
    TexturedUpdatable Selection();
}

public interface IProgressControl
{
    void Progress(int progress);
    float Progress();
}

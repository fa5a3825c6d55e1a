using System;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// Marks a serialized reference that the scene must fill. It only marks: no check runs in
    /// the game itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CustomNullCheckerAttribute : Attribute
    {
    }
}

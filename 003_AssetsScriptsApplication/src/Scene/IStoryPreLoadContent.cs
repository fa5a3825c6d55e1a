using System.Collections.Generic;
using Assets.Scripts.Application.AsyncLoading;

namespace Assets.Scripts.Application.Scene
{
    /// <summary>
    /// Story content whose resources StoryLauncher downloads before it is played.
    /// </summary>
    public interface IStoryPreLoadContent
    {
        IEnumerable<string> PreLoadResources { get; }

        AsyncLoadingManager.Option PreLoadOption { get; }
    }
}

/*
 * Serializable data for post-processing events: an asset holds an array of sets, each tagged with
 * an event type and holding nodes that pair a command type with a float, an intensity, a color and
 * a profile.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;

namespace Assets.Scripts.Application.GameMain
{
    [Serializable]
    public class PostProcessorEventNode
    {
        public PostProcessorCommandType type;
        public float floatParam;
        public float intencityParam;
        public Color colorParam;
        public PostProcessingProfile profile;
    }

    [Serializable]
    public class PostProcessorEventSet
    {
        public PostProcessorEventType eventType;
        public PostProcessorEventNode[] nodes;
    }

    [Serializable]
    public class PostProcessorEventCommand : ScriptableObject
    {
        public PostProcessorEventSet[] events;
    }
}

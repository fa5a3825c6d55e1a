/*
 * Plays timed post-processing and stage-light sequences. A command asset is chosen first through
 * InitializeEventCommand; RunEventByName then finds that asset's event set of the requested type
 * and steps through its nodes in a coroutine. Awake maps each node's command type to a handler
 * coroutine. Run and the handlers share nodeIndex, which is how GotoTop loops the sequence, and
 * currentEventType records which event is playing so a repeated request for it is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	public class PostProcessEventRunner : MonoBehaviour
	{
		private delegate IEnumerator Command(PostProcessorEventNode node);

		[SerializeField]
		private StageController stageController;

		[SerializeField]
		private PostProcessorFader fader;

		[SerializeField]
		private PostProcessorEventCommand[] eventSetList;

		private PostProcessorEventCommand currentCommand;

		private int nodeIndex;

		private Dictionary<PostProcessorCommandType, Command> eventDictionary;

		private Coroutine currentRoutine;

		private PostProcessorEventType? currentEventType;

		private void Awake()
		{
			eventDictionary = new Dictionary<PostProcessorCommandType, Command>
			{
				{
					PostProcessorCommandType.Fade,
					FadeCommand
				},
				{
					PostProcessorCommandType.Wait,
					WaitCommand
				},
				{
					PostProcessorCommandType.GotoTop,
					GotoTopCommand
				},
				{
					PostProcessorCommandType.LightIntencity,
					LightIntencityCommand
				},
				{
					PostProcessorCommandType.LightColor,
					LightColorCommand
				}
			};
		}

		public void InitializeEventCommand(string stageName)
		{
			// First throws if no asset name contains stageName; because this is a substring match,
			// the earliest match in array order wins.
			currentCommand = eventSetList.First((PostProcessorEventCommand arg) => arg.name.Contains(stageName));
		}

		public void InitializeEventCommand(PostProcessorEventCommand command)
		{
			currentCommand = command;
		}

		public void RunEventByName(PostProcessorEventType eventName)
		{
			// The nullable comparison is false while nothing is playing, so any event can start; a
			// request for the event already playing is ignored rather than restarted.
			if (eventName == currentEventType)
			{
				return;
			}
			if (currentRoutine != null)
			{
				StopCoroutine(currentRoutine);
			}
			nodeIndex = 0;
			currentEventType = eventName;
			currentRoutine = StartCoroutine(Run(eventName));
		}

		public void ForceStop()
		{
			if (currentRoutine != null)
			{
				StopCoroutine(currentRoutine);
			}
			// Clearing the type lets the same event be requested again. nodeIndex is not reset
			// here because RunEventByName resets it before every start.
			currentEventType = null;
		}

		private IEnumerator Run(PostProcessorEventType eventType)
		{
			// When no set matches, the coroutine ends with currentEventType still set, so asking
			// for the same type again is ignored until another type is run or ForceStop is called.
			PostProcessorEventSet selectedEvent = currentCommand.events.FirstOrDefault((PostProcessorEventSet arg) => arg.eventType == eventType);
			if (selectedEvent == null)
			{
				yield break;
			}
			while (nodeIndex < selectedEvent.nodes.Length)
			{
				PostProcessorEventNode node = selectedEvent.nodes[nodeIndex];
				// Waiting on the nested coroutine means the next node starts only after this
				// handler's wait has elapsed.
				yield return StartCoroutine(eventDictionary[node.type](node));
				nodeIndex++;
			}
			// Reached only when the nodes run out, so a sequence that contains GotoTop keeps
			// currentEventType set until it is stopped.
			currentEventType = null;
		}

		private IEnumerator FadeCommand(PostProcessorEventNode node)
		{
			fader.FadeProfile(node.profile, node.floatParam);
			// floatParam serves as both the fade length and the wait, so the next node begins when
			// the fade ends.
			yield return YieldCache.WaitForSeconds(node.floatParam);
		}

		private IEnumerator WaitCommand(PostProcessorEventNode node)
		{
			yield return YieldCache.WaitForSeconds(node.floatParam);
		}

		private IEnumerator GotoTopCommand(PostProcessorEventNode node)
		{
			// Run increments after the handler returns, so -1 becomes 0 and the sequence restarts
			// at its first node; yielding once waits a frame so the loop cannot spin within one
			// frame.
			nodeIndex = -1;
			yield return 0;
		}

		private IEnumerator LightIntencityCommand(PostProcessorEventNode node)
		{
			if (stageController.StageLight != null)
			{
				stageController.StageLight.DOIntensity(node.intencityParam, node.floatParam);
			}
			// The tween is not awaited; this wait of the same length holds the next node until it
			// ends, and it still happens when there is no light.
			yield return YieldCache.WaitForSeconds(node.floatParam);
		}

		private IEnumerator LightColorCommand(PostProcessorEventNode node)
		{
			if (stageController.StageLight != null)
			{
				stageController.StageLight.DOColor(node.colorParam, node.floatParam);
			}
			yield return YieldCache.WaitForSeconds(node.floatParam);
		}
	}
}

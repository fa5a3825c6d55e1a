/*
 * Turns a ChibiCharacterSequence resource into runnable command objects. Each dataList entry is
 * read in order, its commandType chooses the command class, and its Args are passed to that
 * class's constructor. Entries with an unknown type are logged and skipped, so CommandList can end
 * up shorter than dataList. A null resource leaves an empty list and a null name.
 */
using System.Collections.Generic;
using Assets.Scripts.Application.ChibiCharacter.Sequence.Command;
using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter.Sequence
{
	public class ChibiCharacterSequenceDecode
	{
		public string name;
		public ChibiCharacterSequenceDecode( ChibiCharacterSequence resources )
		{
			// Created before the null check, so CommandList is never null even when decoding stops
			// early.
			this.CommandList = new List<ChibiCharacterCommand>();
			if( null == resources )
			{
				Debug.LogError("ChibiCharacterSequenceDecode resources is null");
				return;
			}
			name = resources.name;
			for( int cnt = 0 ; cnt < resources.dataList.Count ; ++cnt )
			{
				ChibiCharacterSequence.SequenceCommand command = resources.dataList[ cnt ];
				switch( command.commandType )
				{
					case CommandType.WaitTime:
						this.CommandList.Add( new ChibiCharacterCommandWaitTime (command.Args) );
						break;
					case CommandType.WaitAnimation:
						this.CommandList.Add( new ChibiCharacterCommandWaitAnimationEnd(command.Args) );
						break;
					case CommandType.WaitAnimationTime:
						this.CommandList.Add( new ChibiCharacterCommandWaitAnimationTime(command.Args) );
						break;
					case CommandType.PlayEffect:
						this.CommandList.Add( new ChibiCharacterCommandPopEffect(command.Args) );
						break;
					case CommandType.LoopCurrentSequence:
						this.CommandList.Add( new ChibiCharacterCommandLoopSequence(command.Args) );
						break;
					case CommandType.ChangeSequence:
						this.CommandList.Add( new ChibiCharacterCommandChangeSequence(command.Args) );
						break;
					case CommandType.BackToBaseSequence:
						this.CommandList.Add( new ChibiCharacterCommandBaseSequence(command.Args) );
						break;
					case CommandType.PlayAnimationByNo:
						this.CommandList.Add( new ChibiCharacterCommandPlayAnimationNo(command.Args) );
						break;
					case CommandType.PlayAnimationByName:
						this.CommandList.Add( new ChibiCharacterCommandPlayAnimationByName(command.Args) );
						break;
					case CommandType.PlayEffectByName:
						this.CommandList.Add( new ChibiCharacterCommandPlayEffectName(command.Args) );
						break;
					case CommandType.MoveTransform:
						this.CommandList.Add( new ChibiCharacterCommandMoveRootTransform(command.Args) );
						break;
				default:
						// The log gives the sequence name and the entry index to locate the bad
						// entry, which is then left out of the list.
						Debug.LogError("ChibiCharacterSequenceDecode [" + resources.name + "][" + cnt + "] this command is illegal [ + " + command.Args[0]);
						break;
				}
			}
		}

		/// <summary>
		/// Filled only by the constructor, in the same order as the resource entries.
		/// </summary>
		public List<ChibiCharacterCommand> CommandList
		{
			get;
			private set;
		}
	}
}

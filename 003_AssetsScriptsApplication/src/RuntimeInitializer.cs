/*
 * Hooks game-wide startup work into Unity's load sequence. InitializeGame sets up ads, subscribes
 * LogProcess to log messages, spawns the SocialWorker prefab and starts Game Center
 * authentication. LogProcess sorts messages by severity and shows warnings and errors on the debug
 * overlay. It also sends errors and exceptions, with their stack trace, through the Slack notifier
 * and counts them in ExceptionCount.
 */
using System;
using UnityEngine;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Random;
using Assets.Scripts.Application.Util;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Notification;
using UniRx;
using Assets.Scripts.Application.Adventure;
using UnityEngine.Serialization;
using Assets.Scripts.Application.Menu;

namespace Assets.Scripts.Application
{
    internal class RuntimeInitializer
    {
        private static readonly INotifier notifior = Notifier.Slack;
        /// <summary>
        /// Counts the Error and Exception messages seen by LogProcess since startup; nothing here
        /// resets it.
        /// </summary>
        public static int ExceptionCount = 0;

        [RuntimeInitializeOnLoadMethod()]
        public static void InitializeGame()
        {
            adjustScreen();
            Util.Ads.Initialize();

            UnityEngine.Application.logMessageReceived += LogProcess;

            GameObject.Instantiate(Resources.Load("SocialWorker"));

            Util.GameCenter.Authenticate().Subscribe(auth =>
            {
                UnityEngine.Debug.Log("Auth :" + auth);
            });
        }

        private static void adjustScreen()
        {
        }

        private static void LogProcess(string log, string stackTrace, LogType type)
        {
            switch (type)
            {
                // Plain logs are ignored, as is any type without a case, such as Assert.
                case LogType.Log:
                    break;
                case LogType.Warning:
                    {
                        DesignPattern.Singleton<Assets.DebugNotify>.Instance.Add(log + Environment.NewLine, Assets.DebugNotify.Color.Yellow);
                    }
                    break;
                case LogType.Error:
                case LogType.Exception:
                    {
                        ExceptionCount++;
                        DesignPattern.Singleton<Assets.DebugNotify>.Instance.Add(log + Environment.NewLine, Assets.DebugNotify.Color.Red);
                        // A failed notify is logged with Debug.Log, a plain Log message that this
                        // handler ignores, so a failed report cannot trigger another report.
                        notifior.Notify(log + Environment.NewLine + stackTrace).Subscribe(_ => { }, e => UnityEngine.Debug.Log(e.Message));
                    }
                    break;
            }
        }
    }
}

/*
 * Wraps the Unity Social API, backed by Google Play Games, for sign-in and achievement reporting.
 * It is exposed as UniRx observables and shares one static IsAuthorized flag. Authenticate sets
 * that flag, and ReportProgress checks it, so reporting yields false until authentication has
 * succeeded.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UniRx;
using Assets.Scripts.Build;

namespace Assets.Scripts.Application.Util
{
    internal static class GameCenter
    {
        public static bool IsAuthorized { get; private set; }

        public static IObservable<bool> Authenticate()
        {
            // Outside production builds, authentication is never attempted and the result is
            // false.
            if (BuildInfomation.Instance.Build.Environment != BuildEnvironment.Production)
            {
                return Observable.Return(false);
            }

            if (IsAuthorized)
            {
                return Observable.Return(true);
            }

            PlayGamesPlatform.Activate();
            // The sign-in call runs on each subscription, not when Authenticate is called, and
            // emits one value.
            return Observable.Create<bool>(observer =>
            {
                Social.localUser.Authenticate(b =>
                {
                    IsAuthorized = b;
                    observer.OnNext(b);
                });
                return Disposable.Empty;
            });
        }

        public static void ShowAchievementsUI()
        {
            Social.ShowAchievementsUI();
        }

        public static IObservable<bool> ReportProgress(string achievementKey, float progress)
        {
            if (!IsAuthorized)
            {
                return Observable.Return(false);
            }

            var achievement = Social.CreateAchievement();
            achievement.id = achievementKey;
            achievement.percentCompleted = progress;

            // Each subscription sends the report once and forwards the platform's success flag.
            return Observable.Create<bool>(observer =>
            {
                achievement.ReportProgress(observer.OnNext);
                return Disposable.Empty;
            });
        }
    }
}

/*
 * Renders a remaining duration as localized text and shows or hides its label, time text and
 * background objects together. SetTime splits a TimeSpan into days, hours, minutes and seconds and
 * picks a localization term by whether a full day remains. It then fills that term's translated
 * format with the four numbers. Show and Hide only switch objects on or off and leave the text as
 * it is.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class TimeDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text textOfLabel;

        [SerializeField]
        private Text textOfTime;

        /// <summary>
        /// <see cref="textOfLabel"/>及び<see cref="textOfTime"/>の属する、背景画像の<see cref="GameObject"/>です。
        /// </summary>
        [SerializeField]
        private GameObject[] background = new GameObject[0];

        /// <summary>
        /// 一日末満時の<see cref="textOfLabel"/>に表示するテキストのフォーマットを文字列で保持します。
        /// <see cref="textOfLabel"/>が<see langword="null"/>の場合は無視されます。
        /// </summary>
        [SerializeField]
        private string labelOfTextFormatForUnderOneDay = string.Empty;

        /// <summary>
        /// 一日以上時の<see cref="textOfLabel"/>に表示するテキストのフォーマットを文字列で保持します。
        /// <see cref="textOfLabel"/>が<see langword="null"/>の場合は無視されます。
        /// </summary>
        [SerializeField]
        private string labelOfTextFormatForOverOneDay = string.Empty;

        public void Show()
        {
            var gos = this.EnumerateGameObjectsOfParts();
            foreach (var go in gos)
            {
                go.SetActive(true);
            }
        }
        
        public void Hide()
        {
            var gos = this.EnumerateGameObjectsOfParts();
            foreach (var go in gos)
            {
                go.SetActive(false);
            }
        }

        /// <summary>
        /// Lazily yields the assigned text objects and the non-null background entries, so Show and
        /// Hide skip unassigned parts instead of failing on them.
        /// </summary>
        private IEnumerable<GameObject> EnumerateGameObjectsOfParts()
        {
            if (this.textOfLabel != null)
            {
                yield return this.textOfLabel.gameObject;
            }

            if (this.textOfTime != null)
            {
                yield return this.textOfTime.gameObject;
            }

            if (background != null)
            {
                var objects = this.background.Where(x => x != null);
                foreach (var go in objects)
                {
                    yield return go;
                }
            }
        }

        public void SetTime(TimeSpan value)
        {
            // Without a time text nothing is computed, and the label text itself is never written
            // here.
            if (this.textOfTime != null)
            {
                this.textOfTime.text = this.MakeText(value);
            }
        }

        private string MakeText(TimeSpan source)
        {
            // Negative spans clamp to zero and fractions of a second are dropped. Example: 90061
            // seconds gives 1501 total minutes and 25 total hours, so days 1, hours 1, minutes 1,
            // seconds 1.
            var seconds = Math.Max((int)source.TotalSeconds, 0);
            var totalMinutes = seconds / 60;
            var totalHours = totalMinutes / 60;
            var days = totalHours / 24;
            var hours = totalHours % 24;
            var minutes = totalMinutes % 60;
            seconds %= 60;

            string format;
            // The chosen string is a term key, and if its translation is not found the displayed
            // text becomes empty. The format receives days, hours, minutes and seconds as {0} to
            // {3}.
            return I2.Loc.LocalizationManager.TryGetTermTranslation(
                this.GetFormatLabelByTime(days, hours, minutes, seconds),
                out format)
                ? string.Format(format, days, hours, minutes, seconds)
                : string.Empty;
        }

        private string GetFormatLabelByTime(int days, int hours, int minutes, int seconds)
        {
            // Only days decide the choice: under one day uses the first format key, one day or
            // more uses the second, and a null key becomes an empty string.
            return days < 1
                ? this.labelOfTextFormatForUnderOneDay ?? string.Empty
                : this.labelOfTextFormatForOverOneDay ?? string.Empty;
        }
    }
}

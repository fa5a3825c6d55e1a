/*
 * Wraps the news list held inside the notifications response. It reads that list, marks entries
 * read locally, and tells the server which ids were read. NewsList has data only after
 * NotificationService.RequestNotifications has stored a response, and it is null before that or
 * after ResetResponse. Read changes only the in-memory entry, so the RequestReadNews coroutine
 * must also be run for the server to agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.UI;
using Proto;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Service
{
    public static class NewsService
    {
        public const long BannerTypeNone = 10;
        public enum Category
        {
            //提供するニュースの特性が通常のウィンドウを使うか
            Normal = 1,
            //特別なウィンドウを使うか
            Important = 2,
        }
        public enum Type
        {
            //通知
            Notice = 1,
            //イベント
            Event = 2,
            //ガチャ
            Gacha = 3,
            //アップデート
            Update = 4,
            //キャンペーン
            Campain = 5,
            //メンテナンス
            Maintenance = 6,
            //障害
            Bug = 7,
            //その他
            Other = 8,
        }

        /// <summary>
        /// Null until notifications have been fetched, so callers must check before iterating.
        /// </summary>
        public static List<NoticeNews> NewsList
        {
            get
            {
                return (NotificationService.ResponseNoticeAll != null) ? NotificationService.ResponseNoticeAll.news_list : null;
            }
        }

        public static void Read(NoticeNews news)
        {
            // Sets the flag that IsUnread tests; no request is sent.
            news.is_read = 1;
        }

        public static bool IsUnread(NoticeNews news)
        {
            // Only 0 counts as unread; any other value, including the 1 set by Read, counts as
            // read.
            return news.is_read == 0;
        }

        public static IEnumerator RequestReadNews(string[] ids)
        {
            var client = new SimpleHttpClient<Nocontent>(
                           endpoint: "news/read",
                           mask: InteractableMask.Connecting
            );
            // Ids are sent as one comma-joined string, e.g. {"a","b"} becomes "a,b"; an empty
            // array sends an empty string.
            client.Parameters["news_ids"] = string.Join(",", ids);
            yield return client.Post();
        }

    }

}

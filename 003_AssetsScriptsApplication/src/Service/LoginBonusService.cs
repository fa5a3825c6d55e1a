/*
 * Exposes the login bonus list carried inside NotificationService's cached notice-all response.
 */
using System.Collections.Generic;
using Proto;

namespace Assets.Scripts.Application.Service
{
    public static class LoginBonusService
    {
        /// <summary>
        /// ログインボーナスリストはお知らせの一覧情報に入っている
        /// </summary>
        public static List<NoticeLoginBonus> LoginBonusList
        {
            get
            {
                // Null until NotificationService.ResponseNoticeAll has been set, so callers must
                // handle a missing list.
                return NotificationService.ResponseNoticeAll != null 
                    ? NotificationService.ResponseNoticeAll.login_bonus_list 
                    : null;
            }
        }
    }
}

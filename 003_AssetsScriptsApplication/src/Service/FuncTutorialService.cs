/*
 * Decides whether function tutorials are done or may run, logs their start and posts their
 * server-side steps. IsComplete checks the stored tutorial ids. CanExecutable maps the master
 * title onto MasterUtil.FuncTutorialTitle and applies a per-title level or card condition. The
 * enhance and appointment requests hand their results to CardService and AppointmentService.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using Quanonia;
using Dorvatro;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Web;
using Proto;

namespace Assets.Scripts.Application.Service
{
    public static class FuncTutorialService
    {
        public static bool IsComplete(long id)
        {
            // True only when the id is already in the user's stored func_tutorial_ids.
            return UserService.StoredData.func_tutorial_ids.Contains(id);
        }

        public static bool CanExecutable(FuncTutorial master)
        {
            var userLevel = UserService.User.level;
            // Enum.Parse throws ArgumentException when master.title names no FuncTutorialTitle
            // member. Master titles must therefore match enum member names exactly, case included.
            MasterUtil.FuncTutorialTitle title = (MasterUtil.FuncTutorialTitle)Enum.Parse(typeof(MasterUtil.FuncTutorialTitle), master.title);
            switch (title)
            {
                case MasterUtil.FuncTutorialTitle.Training01:
                case MasterUtil.FuncTutorialTitle.Training02:
                case MasterUtil.FuncTutorialTitle.Training03:
                    // The training tutorials have no unlock condition.
                    return true;
                case MasterUtil.FuncTutorialTitle.Awakening:
                    // Awakening needs both the awake unlock level and UserService.HasAwakableCard
                    // to be true.
                    return MasterUtil.IsUnlockLevel(ConstantKeyString.unlock_level_awake, userLevel)
                        && UserService.HasAwakableCard();
                case MasterUtil.FuncTutorialTitle.Appointment:
                    return MasterUtil.IsUnlockLevel(ConstantKeyString.unlock_level_appointment, userLevel);
            }
            // Titles that parse but are not listed above are never executable.
            return false;
        }
        
        public static void SendActLogStart(Quanonia.FuncTutorial mst)
        {
            // Logs the id, title and version as strings under the tutorial function action type.
            Singleton<ActionLog>.Instance.SendLog(ActionLog.TypeTutorialFunctionAct,
                new Dictionary<string, string>()
                {
                    {"function_id", mst.id.ToString()},
                    {"function_name", mst.title},
                    {"version", mst.version.ToString()}
                });
        }

        public static IEnumerator RequestDone(long id)
        {
            var client = new SimpleHttpClient<Nocontent>("functutorial/done");
            client.Parameters["id"] = id.ToString();
            yield return client.Post();
        }

        public static IEnumerator RequestPostEnhance(string title)
        {
            var client = new SimpleHttpClient<EnhancementResult>("functutorial/enhance");
            client.Parameters["title"] = title;

            yield return client.Post();

            // The result is passed on even if the request failed.
            CardService.SetFuncTutorialEnhancementResult(client.Result);
        }


        public static IEnumerator RequestPostAppointment(string title)
        {
            var client = new SimpleHttpClient<AppointmentResult>("functutorial/appointment");
            client.Parameters["title"] = title;

            yield return client.Post();

            AppointmentService.SetFuncTutorialAppointmentResult(client.Result);
        }
    }
}

namespace Sollevik.Services {
	public class PushService : IPushService {
		public PushService(){}
		
		public void ScheduleLocalNotification(string message = "", int interval = 0, string sound = null, int tag = 0){
			_Call("scheduleLocalNotification", new object[]{ message, interval, sound, tag });
		}

		public void CancelLocalNotification(int tag){
			_Call ("cancelLocalNotification", new object[] {tag});
		}

		private void _Call(string function, object[] args){
			#if !UNITY_EDITOR && UNITY_ANDROID
			using (UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass ("jp.sollevik.sdkcore.unity.services.PushUnityService"))
			{
				if (null == args){
					javaClass.CallStatic (function);
				}else{
					javaClass.CallStatic (function, args);
				}
			}
			#endif
		}
	}
}

/*
 * Moves target transforms sideways by an accumulated, clamped gyroscope rotation. The gyro and
 * this component are switched together from a saved setting at initialization. The gyro's earlier
 * state is restored when this object is destroyed.
 */
using UnityEngine;


namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// ジャイロセンサーを使って、テキストを動かす演出用スクリプト
	/// </summary>
	public class GyroscopeTransform : ControllerBase
	{
		[System.Serializable]
		public class TransformProperty
		{
			public Transform TargetTransformBase;
			public Transform TargetTransform;
			public float Strength = 1f;
		}

		public TransformProperty[] transformProperties;
		public float gyroYZLimit = 75f;
		public float moveSpd = 1f;

		private float gyroYZ = 0f;

		private bool beforeGyro;

		protected override void OnInitailize()
		{
			// Stores the gyro state found at start so OnDestroy can put it back.
			beforeGyro = Input.gyro.enabled;
			SetGyroEnable( !LocalSaveData.Instance.GetSaveDataBool( LocalSaveData.KeyGyroOff ) );
		}

		public void SetGyroEnable( bool isEnable )
		{
			Input.gyro.enabled = isEnable;
			// Disabling the component stops Update, so targets stay where they are while the gyro
			// is off.
			this.enabled = isEnable;
		}

		void OnDestroy()
		{
			Input.gyro.enabled = beforeGyro;
		}

		void Update()
		{
			if ( !IsInitialize )
				return;
			Vector3 gpRotRate = Input.gyro.rotationRate;
			// Sums the y and z rates and scales them by deltaTime / fixedDeltaTime. A 1/30 s frame
			// with a 0.02 s fixed step adds about 1.67 times that sum times moveSpd.
			gyroYZ += ( gpRotRate.y + gpRotRate.z ) * Time.deltaTime / Time.fixedDeltaTime * moveSpd;
			// Clamps to ±gyroYZLimit; for example, 80 becomes 75 and -90 becomes -75.
			gyroYZ = gyroYZ >= 0f ? Mathf.Min( gyroYZ, gyroYZLimit ) : Mathf.Max( gyroYZ, -gyroYZLimit );

			foreach ( TransformProperty transformProp in transformProperties ) {
				if( transformProp.TargetTransform == null )
					continue;
				// Reading into a Vector2 keeps x and y; writing it back sets z to 0.
				Vector2 transformPos = transformProp.TargetTransform.localPosition;
				transformPos.x = gyroYZ * transformProp.Strength;
				transformProp.TargetTransform.localPosition = transformPos;
			}
		}

		protected override void Reset()
		{
			base.Reset();
			gyroYZ = 0f;
			foreach ( TransformProperty transformProp in transformProperties ) {
				if( transformProp.TargetTransform == null )
					continue;
				transformProp.TargetTransform.localPosition = Vector3.zero;
			}
		}
		public void ResetStatus()
		{
			Reset();
		}
	}
}

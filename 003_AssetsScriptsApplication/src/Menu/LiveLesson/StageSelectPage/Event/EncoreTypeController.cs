/*
 * Shows the child object that matches the encore type assigned to EncoreType and deactivates the
 * other two.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
	using System.Collections.Generic;

	using UnityEngine;


	public class EncoreTypeController : MonoBehaviour
	{
		[Header("Encore Types")]
		[SerializeField]
		private GameObject normal;

		[SerializeField]
		private GameObject special;

		[SerializeField]
		private GameObject secret;


		private Dictionary<MasterUtil.EncoreType, GameObject> encoreTypeList;
		private MasterUtil.EncoreType encoreType;


		public GameObject Normal
		{
			get { return this.normal; }
		}

		public GameObject Special
		{
			get { return this.special; }
		}

		public GameObject Secret
		{
			get { return this.secret; }
		}

		private Dictionary<MasterUtil.EncoreType, GameObject> EncoreTypeList
		{
			get
			{
				if (this.encoreTypeList != null)
				{
					return this.encoreTypeList;
				}


				// Built once on first use and then cached, so later reassignments of the three
				// fields are not reflected.
				this.encoreTypeList =
					new Dictionary<MasterUtil.EncoreType, GameObject>()
					{
						{ MasterUtil.EncoreType.Normal, this.Normal },
						{ MasterUtil.EncoreType.Special, this.Special },
						{ MasterUtil.EncoreType.Secret, this.Secret },
					};


				return this.encoreTypeList;
			}
		}

		public MasterUtil.EncoreType EncoreType
		{
			get { return this.encoreType; }
			set
			{
				this.encoreType = value;

				foreach (var elem in this.EncoreTypeList)
				{
					// Slots left unassigned in the inspector are skipped instead of throwing.
					if (elem.Value == null)
					{
						continue;
					}

					// A type value that is not a key in the map deactivates all three objects.
					elem.Value
						.SetActive(elem.Key == this.encoreType);
				}
			}
		}
	}
}

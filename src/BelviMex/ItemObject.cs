/*
 * A pooled item places itself from ControllerGame's static spawn values when Init runs. A CROW
 * item patrols x between -10 and 10 and turns at each edge. Any item goes back to its pool once
 * its y passes ControllerGame.playerY + 10.
 */
using UnityEngine;

namespace BelviMex {
	public class ItemObject : ItemObjectPool<ItemObject> {
		private int objectID;

		private float speed;
		private bool flag;

		private float crowx;
		private float crowz;

		/// <summary>
		/// Init reads ControllerGame.objx, objy, objz and itemid, so these must be set before
		/// Create is called for this pool.
		/// </summary>
		public override void Init() {
			gameObject.SetActive(true);

			crowx = ControllerGame.objx;
			crowz = ControllerGame.objz;
			
			transform.position = new Vector3(crowx, ControllerGame.objy, crowz);

			objectID = ControllerGame.itemid;

			if (objectID == ControllerGame.CROW) {
				// Range(1, 100) gives 1 to 99, and the 49 even values start the crow heading
				// toward +x; speed is an integer 2, 3 or 4.
				if(Random.Range(1, 100) % 2 == 0) {
					flag = true;
					transform.rotation = Quaternion.Euler(-89.98f, -90f, 0f);
				} else {
					flag = false;
					transform.rotation = Quaternion.Euler(-89.98f, 90f, 0f);
				}
				speed = Random.Range(2,5);
			}
		}
	
		public override void Sleep() {
			gameObject.SetActive(false);
		}

		void Update() {

			if (objectID == ControllerGame.CROW) {
			
				if(flag) {
					crowx += speed*Time.deltaTime;
					if(crowx > 10){
						crowx = 10;
						transform.rotation = Quaternion.Euler(-89.98f, 90f, 0f);
						flag = false;
					}
				} else {
					crowx -= speed*Time.deltaTime;
					if(crowx < -10){
						crowx = -10;
						transform.rotation = Quaternion.Euler(-89.98f, -90f, 0f);
						flag = true;
					}
				}

				transform.position = new Vector3(crowx, transform.position.y, crowz);

			}

			// 一定上空まで進んだら非アクティブ
			if (gameObject.transform.position.y > ControllerGame.playerY + 10) {
				Pool(this, objectID);
			}
		}
	}
}

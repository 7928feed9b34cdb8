/*
 * Runs one chicken through its normal, alert and egg states each time ChangeState is called,
 * updating GameManager scores and sounds along the way. Chickens under the same parent that share
 * a group number form a group, and the static GameManager.chickenGroupScore array counts the
 * group's alert hits. When every member is alert, IsGroupCompleted awards bonuses and groupToEgg
 * turns the whole group into eggs. Init, called from Start, caches the animator and particles that
 * ChangeState needs.
 */
using UnityEngine;
using UnityEngine.UI;

public class chickManager : MonoBehaviour {

	private Animator animator;
	private ParticleSystem particles;

	public int group;
	public bool clever = false;
	/// <summary>
	/// Slack for the GroupGreat bonus: the group's counter may fall this far short of its size.
	/// </summary>
	public int greatGroupScore = 1;

	public float distanceClever = 10.0f;
	public float distanceAlert = 6.0f;
	public stateType state = stateType.normal;

	[System.Serializable]
	public enum stateType {
		normal,
		alert,
		egg
	}

	private GameObject alertUI;
	private Animation alertUIAnimation;

	void Start () {
		Init ();
	}

	public void Init () {
		animator = GetComponent<Animator> ();
		// Random.value is a random start time, so idle animations across chickens don't play in
		// sync.
		animator.Play ("Armature|idle", -1, Random.value);
		this.particles = transform.Find ("ParticleSystem").GetComponent<ParticleSystem> ();

		// Clever chickens start alert and red without touching the group counter.
		if(clever) {
			state = stateType.alert;
			animator.Play ("Armature|alert", -1, Random.value);
			transform.Find ("poule").GetComponent<Renderer> ().material.SetColor("_Color", Color.red);
		}

	}

	/// <summary>
	/// Branches run egg, alert, normal in that order, so a normal chicken that turns alert here
	/// skips the alert branch. Each call moves at most one step.
	/// </summary>
	public void ChangeState(bool clever = false) {
		// ===============================
		// état 2 : egg
		// ici on fait péter l'œuf.
		// ===============================
		if(state == stateType.egg) {
			GameManager.AddScore ("egg");
            AudioManager.Play("egg");
			Destroy (gameObject);
            
		}

		// =====================================
		// état 1 : alert
		// ici nous allons nous mettre un score
		// pour tout le groupe.
		// =====================================
		if(state == stateType.alert) {
			AudioManager.Play ("chickenAlertHurt");
			GameManager.getKilled();
				
			// Hitting an already alerted chicken lowers the group's counter, which can lose the
			// perfect bonus.
			GameManager.chickenGroupScore[group] --;
		}


		//=======================
		//état 0 : normal
		//ici, nous mettons en alerte une poule.
		//=======================
		if(state == stateType.normal) {
			
			state = stateType.alert;
			animator.Play ("Armature|alert", -1, Random.value);

			// This reads the parameter, which hides the field of the same name.
			if(!clever) {
				
				GameManager.AddScore ("poule");
                // The integer Range excludes its upper bound, so this picks chickenHurt1 to
                // chickenHurt3.
                AudioManager.Play("chickenHurt" + Random.Range(1,4));

				this.particles.Play ();				
			}


			transform.Find ("poule").GetComponent<Renderer> ().material.SetColor("_Color", Color.red);


			GameManager.chickenGroupScore[group] ++;

			// ==============================
			// ici on vérifie si le groupe est alerté
			// ==============================
			bool completed = IsGroupCompleted ();

			if(completed) {
				GameManager.AddScore ("group");
                AudioManager.Play("chickenToEgg");
                this.state = stateType.egg;
				groupToEgg ();
			}


		}

	}


	public bool IsGroupCompleted() {

		bool completed = true;
		int amountGroup = 0;

		//check le groupe en entier
		foreach (Transform t in transform.parent) {
			int currentgroup = t.GetComponent<chickManager> ().group;

			if (currentgroup == group) {
				amountGroup ++;
				completed = completed && (t.GetComponent<chickManager> ().state == stateType.alert);
			}
		}

		// il faut vérifier si l'utilisateur n'a pas fais un score de ouf. 
		if(completed) {
			// For a group of 4 with greatGroupScore 1, a counter of 4 gives GroupPerfect, 3 gives
			// GroupGreat, and 2 gives no bonus.
			if(amountGroup == GameManager.chickenGroupScore [group]) {
				//c'est le paradis !
				GameManager.AddScore ("GroupPerfect");
			}else if(GameManager.chickenGroupScore [group]+greatGroupScore >= amountGroup) {
				GameManager.AddScore ("GroupGreat");
			}
		}

		return completed;
	}

	/// <summary>
	/// Each member, including this one, swaps its chicken model for the egg. The egg's appear
	/// animation plays, then idle is queued after it.
	/// </summary>
	public void groupToEgg() {
		foreach (Transform t in transform.parent) {
			
			int currentgroup = t.GetComponent<chickManager> ().group;

			if (currentgroup == group) {
				
				t.Find ("ParticleSystem").GetComponent<ParticleSystem> ().Play ();
				t.GetComponent<chickManager> ().state = stateType.egg;
				t.GetComponent<Animator> ().Play ("Armature|idle", -1, Random.value);

				t.Find ("poule").gameObject.SetActive (false);
				t.Find ("egg").gameObject.SetActive (true);

				Animation eggAnimation = t.Find ("egg").GetComponent<Animation> ();
				eggAnimation.Play ("Icosphere|appear");
				eggAnimation.PlayQueued ("Icosphere|idle");
			}
		}
	}
}

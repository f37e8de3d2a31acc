/*
 * Tracks the player's HP, which fire zones lower and ice zones raise, and plays the matching sound
 * on each hit. A hit starts a one-second flicker tinted red for fire or blue for ice, after which
 * a coroutine restores the cached colour. Start stores the spawn position in GameManager for
 * respawns, and GameManager reads HP as the round score.
 */
using UnityEngine;
using System.Collections;

public class CharacterStatus : MonoBehaviour {
	[SerializeField] GameObject FireSound;
	[SerializeField] GameObject IceSound;
	[SerializeField] int hp = 1000;
	SpriteRenderer renderer;
	Color origin_color;
	bool on_damage;
	/// <summary>
	/// Picks the flicker tint; Start sets it false, and each Fire or Ice call overwrites it.
	/// </summary>
	bool on_fire = true;


	// Use this for initialization
	void Start ()
    {
	    renderer=this.gameObject.GetComponent<SpriteRenderer>();
		origin_color = renderer.material.color;
		on_damage = false;
		on_fire = false;
		GameManager.instance.CharacterInitPosition = this.transform.position;

	}
	
	// Update is called once per frame
	void Update ()
    {
		if (on_damage) {
			// Alpha |sin(10t)| runs from 0 to 1 and back every π/10, about 0.31 seconds.
			float alpha = Mathf.Abs(Mathf.Sin (Time.time * 10));
			renderer.color = new Color (1, 1, 1, alpha);
			if (on_fire) {
				renderer.material.color = Color.red;
			} else {
				renderer.material.color = Color.blue;
			}
		}
	}

	void OnDamageEffect()
	{
		on_damage = true;
		StartCoroutine ("WaitForIt");
	}

	IEnumerator WaitForIt()
	{
		yield return new WaitForSeconds (1);
		on_damage = false;
		renderer.color = Color.white;
		renderer.material.color = origin_color;
	}

	public int HP {
		get { return hp; }
	}

	public void Fire(int point)
	{
		hp -= point;
		on_fire = true;

		AudioClip clip = FireSound.GetComponent<AudioSource> ().clip;
		FireSound.GetComponent<AudioSource> ().PlayOneShot (clip);

		// The effect starts only when none is running, so one coroutine resets the colours at a
		// time.
		if (!on_damage) {
			OnDamageEffect ();
		}
	}
	public void Ice(int point)
	{
		hp += point;
		on_fire = false;

		AudioClip clip = IceSound.GetComponent<AudioSource> ().clip;
		IceSound.GetComponent<AudioSource> ().PlayOneShot (clip);

		if (!on_damage) {
			OnDamageEffect ();
		}
	}
	public void SetDamage(bool on)
	{
		// Setting this true flickers without starting the one-second reset coroutine.
		on_damage = on;
	}
}

/*
 * Scores a hit when a Flappy-tagged object enters this trigger: destroys it, spawns an effect
 * here, records its position and adds to Bullet's static score and count.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    public GameObject flappySpoof;
    public AudioClip poof;
    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "Flappy")
        {
            Bullet.scorePosition = other.transform.position;
            Destroy(other.gameObject);
            Instantiate(flappySpoof, transform.position, transform.rotation);

            Bullet.totalScore = Bullet.totalScore + 5000 - Bullet.timeSpent;
            Bullet.scoreObjects++;
            audio.PlayOneShot(poof, 2.0f);

        }
    }
}

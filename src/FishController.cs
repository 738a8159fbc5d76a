/*
 * Launches a fish up and to the left with a random impulse and spin when it spawns. On its first
 * ground contact it stops spinning, drops a gold object at y = -1.8 and plays one of two coin
 * sounds. Fish that fall below y = -10 are destroyed.
 */
using UnityEngine;

public class FishController : MonoBehaviour
{

    public GameObject GoldPrefab;

    public bool Fishrota = true;

    float speedX;
    float speedY;
    float rotnum;


    public void Shoot(Vector3 dir)
    {
        this.GetComponent<Rigidbody2D>().AddForce(dir);
    }

    void Start()
    {
        // The int overloads of Random.Range exclude the maximum: x force runs from -600 to -201, y
        // force from 1000 to 1199, and spin from 5 to 19 degrees per frame.
        speedX = Random.Range(-600, -200);
        speedY = Random.Range(1000, 1200);
        Shoot(new Vector3(speedX, speedY, 0));
        rotnum = Random.Range(5, 20);
        
        // The collider stays off while the fish rises and turns on once its vertical velocity goes
        // negative, so it only touches the ground on the way down.
        this.GetComponent<Collider2D>().enabled = false;

    }
    void Update()
    {
        if (Fishrota)
        {
            this.transform.Rotate(0, 0, rotnum);
        }

        if (this.transform.position.y < -10)
        {
            Destroy(this.gameObject);
        }


        // 떨어지기 시작하면 Collider를 켠다
        if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
        {
            this.GetComponent<Collider2D>().enabled = true;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "ground")
        {
            // Fishrota doubles as a once-only flag, so later bounces neither spin, spawn gold nor
            // play sound.
            if (Fishrota == true)
            {
                Fishrota = false;
                CopyGold();

                int SoundNum;
                // Yields 1 or 2, since the int maximum is exclusive.
                SoundNum = Random.Range(1, 3);
                switch (SoundNum)
                {
                    case 1:
                        AudioManager.instance.PlaySound("coinsound1");
                        break;
                    case 2:
                        AudioManager.instance.PlaySound("coinsound2");
                        break;
                }
            }
        }
    }


    public void CopyGold()
    {
        Instantiate(GoldPrefab, new Vector3(this.transform.position.x, -1.8f, 0), Quaternion.identity);
    }

}

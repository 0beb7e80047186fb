using UnityEngine;

public class FireParticalEffect : MonoBehaviour
{
    public GameObject particlePrefab;
    private float timeSinceLastSpawn;
    /// <summary>
    /// 10 per second gives a spawn interval of 0.1 s.
    /// </summary>
    private float Rate = 10f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        timeSinceLastSpawn += Time.deltaTime;
        float spawnInterval = 1f / Rate;
        // Catches up on long frames: 0.25 s spawns two particles and carries 0.05 s over.
        // Particles appear one unit to the right and are parented here.
        while (timeSinceLastSpawn > spawnInterval) {
            // Spawn the next explosion and advance the track...
            GameObject explosion =  Instantiate(particlePrefab, transform.position + Vector3.right, Quaternion.identity, transform);
            timeSinceLastSpawn -= spawnInterval;
        }
    }
}

/*
 * Spawns fireworks one at a time under the scene's Canvas. Update adds frame time to timer, and
 * while fireworksCount is above zero it spawns one firework each time timer reaches
 * timeForInstantiate. Each spawn takes a random position and a random colour from the lists and
 * then removes them, so neither is reused. Awake stores the component in the static instance
 * field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FireworksSpawner : MonoBehaviour
{

    public static FireworksSpawner instance;
    public GameObject fireworksPrefab;
    public List<Color> fireworksColors;
    public List<Transform> fireworksTransformList;
    public List<AudioSource> fireworksSoundList;
    public List<Vector3> vectorList;
    public int fireworksCount = 0;
    public float timer = 0f;
    public float timeForInstantiate;

    bool oneTime = true;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Timer keeps growing while fireworksCount is zero, so the first firework can appear on
        // the next frame once a count is set.
        if (timer >= timeForInstantiate && fireworksCount > 0)
        {
            InstantiateFireWorks();
            timer = 0f;
            fireworksCount -= 1;
        }
    }

    public void InstantiateFireWorks()
    {
        var fireworksGO = GameObject.Instantiate(fireworksPrefab, FindObjectOfType<Canvas>().transform);
        fireworksGO.tag = "FireWorks";
        // The int overload excludes the upper bound, so for 4 entries the index is 0 to 3. The
        // list must still hold an entry for each firework spawned.
        var randomTransform = Random.Range(0, fireworksTransformList.Count);
        fireworksGO.transform.localPosition = fireworksTransformList[randomTransform].localPosition;
        fireworksTransformList.Remove(fireworksTransformList[randomTransform]);
        var rand = 0;
        rand = Random.Range(0, fireworksColors.Count);
        // Only the first three children are recoloured, so the prefab needs at least three
        // children, each with an Image.
        for (int i = 0; i < 3; i++)
        {
            fireworksGO.transform.GetChild(i).GetComponent<Image>().color = fireworksColors[rand];
        }
        fireworksColors.Remove(fireworksColors[rand]);
    }
}

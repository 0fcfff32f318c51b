/*
 * Marks its GameObject in Awake so it survives scene loads; Start and Update are empty.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    void Start()
    {
		
    }

    void Update()
    {

    }

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

   
        public class Tronco : MonoBehaviour
    {
    Animator TroncoAnimation;
        [SerializeField]
    ParticleSystem FolhasCaindo;
    // Start is called before the first frame update
    void Start()
    {
        TroncoAnimation = gameObject.GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
        TroncoAnimation.Play("Tronco");
    }

    IEnumerator CaiFolhas()
    {
        Debug.Log("estou tocando");
        FolhasCaindo.gameObject.SetActive(true);
        // Integer Random.Range excludes the upper bound, so falling leaves stay active for a whole
        // number of seconds from 6 to 11.
        yield return new WaitForSeconds(Random.Range(6, 12));
        FolhasCaindo.gameObject.SetActive(false);
    }
    }

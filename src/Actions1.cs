/*
 * Walks objects named "referee 1" to "referee 3" toward their own target Transform and drives a
 * humanoid Animator through small parameter-setting helpers. Awake caches the Animator before
 * Update first calls Walk. When a referee's trigger meets the matching "ref N" object,
 * OnTriggerEnter freezes its animation, turns it, and sets a flag that stops further movement. The
 * other public methods only set Animator parameters.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Animator))]
public class Actions1 : MonoBehaviour
{
    /// <summary>
    /// Random.Range with ints excludes the maximum, so DamageID is always 0, 1 or 2.
    /// </summary>
    private const int countOfDamageAnimations = 3;
    private Animator animator;
    /// <summary>
    /// Starts at -1 so the first Damage call accepts any roll.
    /// </summary>
    private int lastDamageAnimation = -1;
    public Transform one;
    public Transform two;
    public Transform three;

    private int ref_speed;
    /// <summary>
    /// Set once the matching referee reaches its marker; nothing resets it, so the movement stops
    /// for good.
    /// </summary>
    private bool collide1;
    private bool collide2;
    private bool collide3;
    private bool anim_bool;


    void Start()
    {
        ref_speed = 5;
        anim_bool = false;
        collide1 = false;
        collide2 = false;
        collide3 = false;


    }
    void Update()
    {
        
        
        
       if(collide1 == false){
            if(gameObject.name == "referee 1"){
                Walk();
                // At speed 5 and 0.02 s per frame, each step is 0.1 units; MoveTowards never
                // overshoots the target.
                float step = ref_speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, one.position,step);
        }
    }else{   
    }
       if(collide2 == false){
            if(gameObject.name == "referee 2"){
                Walk();
                float step = ref_speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, two.position,step);
        }
    }else{   
    }
       if(collide3 == false){
            if(gameObject.name == "referee 3"){
                Walk();
                float step = ref_speed * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, three.position,step);    
        }
    }else{   
    }


    }

    void OnTriggerEnter(Collider other){
      if(gameObject.name == "referee 1"){
         if(other.gameObject.name == "ref 1"){
             // Disabling the Animator freezes the current pose before the -90 degree turn about Y.
             gameObject.GetComponent<Animator>().enabled=false;
             gameObject.transform.Rotate(0, -90, 0);
             collide1 = true;

        }
       }
      if(gameObject.name == "referee 2"){
        if(other.gameObject.name == "ref 2"){
             gameObject.GetComponent<Animator>().enabled=false;
             gameObject.transform.Rotate(0, -90, 0);
             collide2 = true;
        }
      }
            if(gameObject.name == "referee 3"){
        if(other.gameObject.name == "ref 3"){
             gameObject.GetComponent<Animator>().enabled=false;
             gameObject.transform.Rotate(0, -90, 0);
             collide3 = true;
        }
      }
    }



    void Awake()
    {
        animator = GetComponent<Animator>();
        
    }

    public void Stay()
    {
        animator.SetBool("Aiming", false);
        animator.SetFloat("Speed", 0.0f);
        
    }

    public void Walk()
    {
        animator.SetBool("Aiming", false);
        animator.SetFloat("Speed", 0.5f);
        

    }

    public void Run()
    {
        animator.SetBool("Aiming", false);
        animator.SetFloat("Speed", 1.0f);
        
    }

    public void Attack()
    {
        Aiming();
        animator.SetTrigger("Attack");

    }

    public void Death()
    {
        animator.Play("Death",0);
    }

    public void Damage()
    {
        // Damage is ignored while layer 0 is playing the Death state.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Death")) return;

        int randomAnimation;
        // Rerolls until the result differs from the last one: with last = 1, rolls of 1 repeat and
        // only 0 or 2 end the loop.
        for (randomAnimation = UnityEngine.Random.Range(0, countOfDamageAnimations); randomAnimation == lastDamageAnimation; randomAnimation = UnityEngine.Random.Range(0, countOfDamageAnimations))
        {
            
        }
        lastDamageAnimation = randomAnimation;
        animator.SetInteger("DamageID", randomAnimation);
        animator.SetTrigger("Damage");
    }

    public void Jump()
    {
        animator.SetBool("Squat", false);
        animator.SetFloat("Speed", 0.0f);
        animator.SetBool("Aiming", false);
        animator.SetTrigger("Jump");
        
    }

    public void Aiming()
    {
        animator.SetBool("Squat", false);
        animator.SetFloat("Speed", 0.0f);
        animator.SetBool("Aiming", true);
        
    }

    public void Sitting()
    {
        // Toggles crouch, so two calls return to the earlier state.
        animator.SetBool("Squat", !animator.GetBool("Squat"));
        animator.SetBool("Aiming", false);
        
    }


}

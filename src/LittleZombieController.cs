using UnityEngine;

/// <summary>
/// A zombie. Once it has climbed out of its hole it chases the hero and attacks it within reach. A
/// hit hurts it; at zero health it dies: its kill counts for the mission, it drops its coin and its
/// animator's dead state returns it to the pool.
/// </summary>
public class LittleZombieController : MonoBehaviour, ITakeDamage
{
    public float speed = 1f;
    public float attackRange = 1f;
    public float attackRate = 1.5f;
    // What its death counts as for MissionManager.ProcessTarget.
    public string targetName = "ZOMBIES";
    public GameObject attackObject;
    public GameObject[] effectDead;
    public GameObject coin;
    public bool IsHurting { get; set; }

    private bool isChasing;
    private float nextAttack;
    private HealthController healthController;
    private Animator animator;

    void Awake()
    {
        healthController = GetComponent<HealthController>();
        animator = GetComponent<Animator>();
        animator.GetBehaviour<SMBAttack>().weaponObject = attackObject;
        healthController.OnStateDamage += OnDamage;
        healthController.OnStateDead += OnDead;
    }

    void OnEnable()
    {
        isChasing = false;
        IsHurting = false;
        GetComponent<Collider2D>().enabled = true;
        foreach (GameObject effect in effectDead)
        {
            effect.SetActive(false);
        }
    }

    public void EnemyStartChase()
    {
        isChasing = healthController.CurrentHealth > 0;
    }

    void Update()
    {
        if (!isChasing)
        {
            return;
        }
        Vector3 hero = Scripts._tommy.transform.position;
        transform.localScale = new Vector3(hero.x < transform.position.x ? 1 : -1, 1, 1);
        if (Vector3.Distance(hero, transform.position) > attackRange)
        {
            if (!IsHurting)
            {
                transform.position = Vector3.MoveTowards(transform.position, hero, speed * Time.deltaTime);
            }
        }
        else if (Time.time >= nextAttack)
        {
            nextAttack = Time.time + attackRate;
            animator.SetTrigger("Attack");
            AudioManager.Instance.PlayZombieAttack();
        }
    }

    public void GetDamage(int damage, Vector3 position)
    {
        healthController.CurrentHealth -= damage;
    }

    void OnDamage()
    {
        if (healthController.CurrentHealth > 0)
        {
            animator.SetTrigger("Hurt");
        }
    }

    void OnDead()
    {
        isChasing = false;
        GetComponent<Collider2D>().enabled = false;
        AudioManager.Instance.PlayZombieDie();
        MissionManager.ProcessTarget(targetName);
        SmartPool.Spawn(coin, transform.position, Quaternion.identity);
        animator.SetTrigger("Dead");
    }

    public void ActiveEffectDead(int index)
    {
        effectDead[index].SetActive(true);
    }
}

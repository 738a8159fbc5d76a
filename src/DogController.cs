/*
 * Drives a dog that walks toward the first child of the FishObject scene object, bites fish it
 * overlaps, and leaves after eating enough. DogStart acts as a state: 1 hunts, 2 walks left until
 * destroyed, and 4 keeps the attack flags cleared; StageEnd forces 2. Eating takes two steps:
 * DogAtk is set when a bite starts, AtkOk is set by AtkOkMethod, and OnTriggerStay2D consumes a
 * fish only while both are true.
 */
using UnityEngine;

public class DogController : MonoBehaviour
{
    GameObject FishObject;

    GameObject TargetPos;

    public int DogStart = 1;
    public int DogFishNum;     // 먹은 어류양
    public int DogSpace;       // 먹는 양
    bool DogAtk;               // 공격모션 시작여부
    public bool AtkOk;         // 공격모션 인정여부
    public float DogSpeed = 0.05f;       // 횡이동 스피드

    void Start()
    {
        FishObject = GameObject.Find("FishObject");
    }
    void Update()
    {   // 강아지가 먹는 양
        // Capacity is recomputed each frame and grows by 5 per dog level, e.g. DogLevel 2 gives 25
        // + 10 = 35 fish before the dog leaves.
        DogSpace = 25 + (BoyStat.instance.DogLevel * 5);

        // 정상 강아지 기능
        if (DogStart == 1)
        {
            //-마지막 남은 어류를 먹고 나서 모션변환
            if (FishObject.transform.childCount == 0)
            {
                this.GetComponent<Animator>().SetTrigger("Idle_Trigger");
                DogAtk = false;
                AtkOk = false;
            }
            //-인식범위 내에 어류가 등장
            if (FishObject.transform.childCount > 0)
            {
                // Only child 0 is chased, so the target changes whenever that fish is destroyed.
                TargetPos = FishObject.transform.GetChild(0).gameObject;
                // 공격모션 중이 아닐 때 
                if (DogAtk == false)
                {
                    // 타겟이 오른쪽에 있을 때
                    if (this.transform.position.x + 0.1 < TargetPos.transform.position.x)
                    {
                        this.transform.localScale = new Vector3(1f, 1f, 1);
                        this.transform.Translate(DogSpeed, 0, 0);
                        this.GetComponent<Animator>().SetTrigger("Walk_Trigger");
                    }
                    // 타겟이 왼쪽에 있을 때
                    else if (this.transform.position.x - 0.1 > TargetPos.transform.position.x)
                    {
                        this.transform.localScale = new Vector3(-1f, 1f, 1);
                        this.transform.Translate(-DogSpeed, 0, 0);
                        this.GetComponent<Animator>().SetTrigger("Walk_Trigger");
                    }
                    //- 둘다 아닐 때 
                    else
                    {
                        this.GetComponent<Animator>().SetTrigger("Idle_Trigger");
                    }
                }
                // 최대 거리는 3.5까지
                if (this.transform.position.x > 3.5f)
                {
                    // Only the right edge is clamped, at x = 3.5; leftward movement is not limited
                    // while hunting.
                    this.transform.position = new Vector3(3.5f, this.transform.position.y, this.transform.position.z);
                }
            }
        }
        // 다먹은 강아지는 퇴장
        if (DogStart == 2)
        {
            this.transform.localScale = new Vector3(-1f, 1f, 1);
            this.transform.Translate(-DogSpeed, 0, 0);
            this.GetComponent<Animator>().SetTrigger("Walk_Trigger");
        }
        // 낚시 종료시에는 강아지 퇴장
        
        if (BoyStat.instance.StageEnd)
        {
            // A dog in state 4 also plays the stop-out animation before it is switched to leaving;
            // any other state goes to 2 directly.
            if (DogStart == 4)
            {
                this.GetComponent<Animator>().SetTrigger("StopOut_Trigger");    // 종료퇴장 트리거
                DogStart = 2;           // 퇴장
            } else
            {
                DogStart = 2;
            }
        }
        if (DogStart == 4)
        {
            DogAtk = false;
            AtkOk = false;
        }
        // 화면 밖으로 나가면 자동 삭제
        if (this.transform.position.x < -15f && DogStart == 2)
        {
            // Destroying the parent removes this dog with it; only a leaving dog past x = -15 is
            // removed here.
            Transform DogMask = this.transform.parent;
            Destroy(DogMask.gameObject);
        }
    }
    private void OnTriggerStay2D(Collider2D coll)
    {
        // 인식범위 내에 어류가 있고
        if (DogStart == 1)
        {
            // 와그작 모션 켜기
            if (coll.gameObject.tag == "Fishs" && DogAtk == false && AtkOk == false)
            {
                this.GetComponent<Animator>().SetTrigger("Atk_Trigger");
                DogAtk = true;
            }
            // 와그작 모션 중간에 먹기 
            if (coll.gameObject.tag == "Fishs" && DogAtk == true && AtkOk == true)
            {
                // Destroy is deferred to the end of the frame, so the next line can still read
                // FishStat. Each fish adds its FishKind plus 2 points, e.g. kind 3 gives 5.
                Destroy(coll.gameObject);
                int plusfish = coll.gameObject.GetComponent<FishStat>().FishKind;
                BoyStat.instance.point += plusfish + 2;
                DogFishNum += 1;
                // 최대 줄양만큼 먹으면
                if (DogFishNum >= DogSpace)
                {
                    DogStart = 2;
                    BoyStat.instance.DogON = false;
                }
                // Clearing AtkOk limits each bite to at most one fish; eating another needs
                // AtkOkMethod to run again.
                AtkOk = false;
            }
        }
    }
    // 이벤트용 함수
    public void AtkOkMethod()
    {
        // Opens the eating window of a started bite; without this call the dog bites but never
        // eats.
        AtkOk = true;
    }
    // 이벤트용 함수2
    public void DogAtkMethod()
    {
        // Ends the bite so that OnTriggerStay2D can start a new one on a later overlap.
        DogAtk = false;
        AtkOk = false;
    }
}

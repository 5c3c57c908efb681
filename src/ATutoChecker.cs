/*
 * Decides when a guided tutorial sequence should start, and hands it to a TutoManager component
 * added to the same GameObject. On Start the checker removes itself if tutorials are disabled or
 * the sequence's final step is already recorded. Otherwise it polls canStart every half second and
 * lets subclasses listen for events. Subclasses choose the sequence by overriding minStep; maxStep
 * is that step's configured lastStep.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ATutoChecker : MonoBehaviour {
	
	protected bool _began=false;

	void Start(){
		if(GameConfig.enableTuto && !haveFinished){
			StartCoroutine(checkCanStart());
			listenEvents();
		}else{
			DestroyObject(this);
		}
	}

	virtual protected void listenEvents(){
		
	}

	private IEnumerator checkCanStart(){
		while (true) {
			if(canStart){
				begin();
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	virtual protected void begin(){
		// _began stops a second start when both the polling coroutine and an event handler call
		// begin; the checker then destroys itself.
		if(!_began){
			_began=true;
			gameObject.AddComponent<TutoManager>().beginTuto(nowStep);
			DestroyObject(this);
		}
	}

	virtual protected bool canStart{
		get {
			return false;
		}
	}

	protected bool isDoingOtherTuto{
		get{
			// Another sequence counts as in progress only when the latest finished step has a
			// different type and is not a last step.
			if(doingTutoType==0 || doingTutoType==TutoConfigProxy.instance.getTutoVOByID(minStep).type){
				return false;
			}
			return true;
		}
	}

	private int doingTutoType{
		get{
			int doingId=0;
			if(finishedSteps.Count>0){
				doingId=finishedSteps[finishedSteps.Count-1];
			}

			TutoVO vo=TutoConfigProxy.instance.getTutoVOByID(doingId);

			if(vo!=null){
				if(vo.isLastStep){
					return 0;
				}
				return vo.type;
			}
			return 0;
		}

	}

	virtual protected int minStep{get{return 0;}}
	protected int maxStep{
		get{
			TutoVO vo=TutoConfigProxy.instance.getTutoVOByID(minStep);
			if(vo!=null){
				return vo.lastStep;
			}
			return 0;
		}
	}

	virtual protected bool haveFinished{
		get{
			if(finishedSteps.IndexOf(maxStep)!= -1){
				return true;
			}
			return false;
		}
	}

	protected List<int> finishedSteps{get{return LoginService.Instance.finishedTutoSteps;}}

	protected int nowStep{
		get{
			List<int> steps= finishedSteps.FindAll(delegate(int p) {
				return p >= minStep && p <= maxStep;
			});

			// The sort is descending, so steps[0] is the highest finished step in range; for
			// example, range 1..5 with {1,2,3} finished resumes at 4.
			steps.Sort(delegate(int p1, int p2) {
				if(p1 > p2) return -1;
				if(p1 < p2) return 1;
				return 0;
			});

			if(steps.Count > 0 ){
				return steps[0]+1;
			}
			return minStep;
		}
	}

	protected bool isTutoTypeFinished(int type){
		TutoVO vo=TutoConfigProxy.instance.tutoList.Find(p=>{
			return p.type == type && p.isLastStep;
		});
		if(vo!=null && finishedSteps.IndexOf(vo.id)!=-1){
			return true;
		}
		return false;
	}
}

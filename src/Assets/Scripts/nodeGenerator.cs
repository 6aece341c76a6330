/*
 * Builds and runs a bomb-finding puzzle on a random graph: nodes are placed at tagged points of a
 * crystal mesh and joined by symmetric links, some nodes become bombs, and each node stores how
 * many of its neighbours are bombs. Start picks the configuration, from the static level table in
 * arcade mode, and then calls nodeGenMode01 to generate the graph. Update turns short clicks into
 * selection and flag cycling through ChangeNodeState, and long clicks into locking a flag through
 * SetCurrentState. createMarker redraws a node's marker for its state, ends the game on a wrong
 * lock and counts correctly locked bombs; Update declares a win once that count equals the number
 * of bombs placed. Static fields carry level and size settings across scene loads, and PlayerPrefs
 * keeps the score and a best time for each configuration.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class nodeGenerator : MonoBehaviour {
	public GameObject nodePref;
	public GameObject lineCnct;
	public GameObject nullMarker;
	
	public GameObject nodes3dText;
	public GameObject bombs3dText;
	public GameObject level3dText;
	
	
	/// <summary>
	/// Static, so level, bomb count, node count and link count outlive scene reloads; LevelStates
	/// and the result buttons in OnGUI move them between levels.
	/// </summary>
	[System.NonSerialized]public static int level=1;
	[System.NonSerialized]public static int bombCount=1;
	[System.NonSerialized]public static int nSCount=1;
	
	/// <summary>
	/// Number of graph nodes; nodeGenMode01 uses it to choose the crystal prefab, and that prefab
	/// must supply at least this many "points"-tagged objects.
	/// </summary>
	[System.NonSerialized]public static int nCount=4;
	/// <summary>
	/// Random links each node starts with; it must not exceed nCount-1, or the pool of link
	/// candidates would run out.
	/// </summary>
	[System.NonSerialized]public static int outLink=1;
	[System.NonSerialized]public static bool arcade;
	[System.NonSerialized]public static bool showNodeCount=true;
	
	public Array aNums=new Array();
	
	public Camera mCam;
	public GameObject mMarker;
	public GameObject bomb;
	public GameObject free;
	public GameObject bombF;
	public GameObject freeF;
	public GameObject selcF;
	public GameObject chek;
	public GameObject tPlane;
	public int tPlaneMax;
	/// <summary>
	/// Chance, out of 1, that a link also spawns a triangle plane in createTr; Start sets it to
	/// 0.20.
	/// </summary>
	[System.NonSerialized]public static float tChance;
	
	public GameObject targetNode=null;
	public Vector3 targetNodeLabel;
	
	/// <summary>
	/// Array index of the selected node; any value of 1000 or more means no node is selected, which
	/// is why Start seeds 1050 and 10050.
	/// </summary>
	public int targetNodeIndex;
	public int targetNodeIndexOld;
	
	
	public int nodecreateIndex=0;
	
	public GameObject linkMarker;
	public Texture textureLabel;
	public Texture2D textureLabelBack;
	public Texture2D labTexMain;
	public Texture2D gameOver;
	public Texture2D gameWin;
	/// <summary>
	/// Indexed by a node's neighbour-bomb count, so a node may have at most 14 bomb neighbours.
	/// </summary>
	public Texture2D[] bConnect=new Texture2D[15];
	/// <summary>
	/// stepCounter counts bombs locked correctly and bombCounter counts bombs placed; Update
	/// declares a win when the two are equal.
	/// </summary>
	public int stepCounter=0;
	public int bombCounter=0;

	/// <summary>
	/// Sized from the static nCount when the component is created; nodeGenMode01 replaces it with
	/// an array of the current size.
	/// </summary>
	private Node[] Nodes=new Node[nCount];
	
	
	[System.NonSerialized]public static int start_TT;
	[System.NonSerialized]public static int end_TT;
	[System.NonSerialized]public static int levelScore;
	[System.NonSerialized]public static int allScore;
	
	public GameObject textBombs;
	public GameObject textNums;
	
	public Vector3[] v3s=new Vector3[6];
	public GameObject detonator;
	
	public Array bombNums=new Array();
	
	public bool showInfo=false;
	public bool endGame=false;
	public bool winGame=false;
	public bool oldNode=false;
	public bool newNode=false;
	public bool longPress=false;
	public bool shortPress=false;
	public bool onPress=false;
	public float curTime;
	 
	 public GameObject refMesh;
	 public GameObject rM_03max;
	 public GameObject rM_04max;
	 public GameObject rM_05max;
	 public GameObject rM_06max;
	 public GameObject rM_07max;
	 public GameObject rM_08max;
	 public GameObject rM_09max;
	 public GameObject rM_10max;
	 public GameObject rM_11max;
	 public GameObject rM_12max;
	 public GameObject rM_13max;
	 public GameObject rM_20max;
	 public Array tmpVertex=new Array();
	 public Array srtVertex=new Array();
	 
	 public float guiSize;
	 
	 /// <summary>
	 /// The order is important: LevelStates must run before nodeGenMode01, because generation reads
	 /// nCount, bombCount and outLink.
	 /// </summary>
	 public virtual void Start(){

		 timeStart=Time.time;
		 timeShow=0;
	 
	 
		 // Widths up to 720 get 256-pixel GUI elements and wider screens get 512, which OnGUI uses
		 // for label and button sizes.
		 if (Screen.width <=720){
		 	guiSize=256;
		 }
		 
		 if (Screen.width >720){
		 	guiSize=512;
		 }
	 
	 
	 	endGame=false;
	 	if (arcade==true){
	 		timeInfo.GetComponent<TextMesh>().text=string.Empty;
	 		timeBest.GetComponent<TextMesh>().text=string.Empty;
	 		LevelStates();}
	 	if (arcade==false){
	 		timeInfo.GetComponent<TextMesh>().text="00:00";
	 		// In free play the best time is read, or created with a placeholder, under the key for
	 		// the current configuration.
	 		timeBest.GetComponent<TextMesh>().text=bestTimeGet();
	 		}

		v3s[0]=new Vector3(0,0,0);
		v3s[1]=new Vector3(0,-4,0);

		v3s[2]=new Vector3(-4,0,4);
		v3s[3]=new Vector3(4,0,4);
		v3s[4]=new Vector3(4,0,-4);
		v3s[5]=new Vector3(-4,0,-4);

	 	tChance=0.20f;
		nodecreateIndex=0;
		// Both indices start at 1000 or above, so the first click finds no previous node and no
		// current node.
		targetNodeIndexOld=10050;
		targetNodeIndex=1050;	 	
	 	
		nodeGenMode01();
	 
	 	nodes3dText.GetComponent<TextMesh>().text= "NODES: "+nCount;
	 	bombs3dText.GetComponent<TextMesh>().text= "BOMBS: "+bombCounter;
	 	if (arcade==true){level3dText.GetComponent<TextMesh>().text= "LEVEL: "+level; }
	 	if (arcade==false){level3dText.GetComponent<TextMesh>().text= "FREEPLAY"; }
	 
	 
	 }
	 
	 public virtual void nodeGenMode01(){

	 	// nCount values 3 through 13 each have their own prefab, while 14 through 20 share one;
	 	// the prefab's "points" tagged children are the possible node positions.
	 	if (nCount==3){refMesh= (GameObject)Instantiate (rM_03max,Vector3.zero,transform.rotation);}
	 	if (nCount==4){refMesh= (GameObject)Instantiate (rM_04max,Vector3.zero,transform.rotation);}
	 	if (nCount==5){refMesh= (GameObject)Instantiate (rM_05max,Vector3.zero,transform.rotation);}
	 	if (nCount==6){refMesh= (GameObject)Instantiate (rM_06max,Vector3.zero,transform.rotation);}
	 	if (nCount==7){refMesh= (GameObject)Instantiate (rM_07max,Vector3.zero,transform.rotation);}
	 	if (nCount==8){refMesh= (GameObject)Instantiate (rM_08max,Vector3.zero,transform.rotation);}
	 	if (nCount==9){refMesh= (GameObject)Instantiate (rM_09max,Vector3.zero,transform.rotation);}
	 	if (nCount==10){refMesh= (GameObject)Instantiate (rM_10max,Vector3.zero,transform.rotation);}
	 	if (nCount==11){refMesh= (GameObject)Instantiate (rM_11max,Vector3.zero,transform.rotation);}
	 	if (nCount==12){refMesh= (GameObject)Instantiate (rM_12max,Vector3.zero,transform.rotation);}
	 	if (nCount==13){refMesh= (GameObject)Instantiate (rM_13max,Vector3.zero,transform.rotation);}
	 	if (nCount>13 && nCount<=20){refMesh= (GameObject)Instantiate (rM_20max,Vector3.zero,transform.rotation);}
	 	
		refMesh.name= "crystal";
	 
	 
	 	

		// создаем массив периферийных точек. размещаем состояния.
		 
		GameObject[] p;
		
		
		// Each node removes the point it takes from p2, so no two nodes share a position.
		p=GameObject.FindGameObjectsWithTag("points");
		Array p2=new Array();

		p2=p;
		

		Nodes=new Node[nCount];
		for (int x=0;x<nCount;x++){
			GameObject cPoint=null;
			Array lnks=new Array();
			
			
			int ind=Random.Range(0,p2.length);
			GameObject cCoord=(GameObject)p2[ind];

			
			cPoint=(GameObject)Instantiate(nodePref,cCoord.transform.position,transform.rotation);
			p2.RemoveAt(ind);
			
			// The node object's name is its index in Nodes, because nodecreateIndex restarts at 0
			// in Start; ChangeNodeState and SetCurrentState parse the name back into that index.
			cPoint.name=nodecreateIndex.ToString();
			

			

			cPoint.transform.localScale=cPoint.transform.localScale*scaleFactor;

			// создание узла.
			Nodes[x]=new Node(cPoint,lnks,false,100500,0,nullMarker);
			
			nodecreateIndex+=1;
			

		 }
		 
		 

		// 2. присваеваем каждой точке список связей (номер очередной точки в  общем массиве. берется ого от 0 до количества текущих точек / 4->(0-3))). записывается в индекс точки из заготовленного списка ссылающегося на общий массив.
		 // точка не может быть связанна сама с собой.

		for (int z=0;z<nCount;z++){
			// создаем временный массив всех возможных связей.
			Array tmpArr=new Array();
			// Holds every index except z, so a node never links to itself, and each pick is
			// removed so no target is picked twice by the same node.
			tmpArr.Clear();
			for(int zLoop=0;zLoop<nCount;zLoop++) tmpArr.Add(zLoop);
			tmpArr.RemoveAt(z);
			
			
			for (int y=0;y<outLink;y++){
				int pick=Random.Range(0,tmpArr.length);
				Nodes[z].links.Add(tmpArr[pick]);
				tmpArr.RemoveAt(pick);
				
				}
			
			
			// Mirrors the links so they are symmetric. Back-links that earlier nodes already added
			// are visited again here, which can create duplicate entries, so the next pass is
			// needed.
			for (int lLoop=0;lLoop<Nodes[z].links.length;lLoop++){Nodes[(int)Nodes[z].links[lLoop]].links.Add(z);}
			
			
		}
		
		
		
		// 3. чистим массив от NULL. убираем неуникальные значения.
		for (int uLoop=0;uLoop<nCount;uLoop++){
			Array tmpArr2=new Array();
			tmpArr2.Clear();
			
			
			// Sorting places equal values next to each other, so comparing each value with the
			// last one kept removes duplicates. Example: [2,0,2] becomes [0,2,2] and then [0,2].
			Nodes[uLoop].links.Sort();
			int last=-1;
			for (int u2Loop=0; u2Loop<Nodes[uLoop].links.length;u2Loop++){
				int a=(int)Nodes[uLoop].links[u2Loop];
				if(a!=last){
					last=a;
					tmpArr2.Add(a);
				}
			}
			
			Nodes[uLoop].links.Clear();
			Nodes[uLoop].links=tmpArr2;
		}
		
		 
		 // создаем линии.
		 for (int cLinesNode=0;cLinesNode<nCount;cLinesNode++){
		 
		 	// Because links are symmetric, each connection is reached from both of its ends here.
		 	for(int cLinesNum=0;cLinesNum<Nodes[cLinesNode].links.length;cLinesNum++){
		 		Vector3 pos1;
		 		Vector3 pos2;
		 		int nodeNum;
		 		
		 		pos1=Nodes[cLinesNode].obj.transform.position;
		 		nodeNum=(int)Nodes[cLinesNode].links[cLinesNum];
		 		pos2=Nodes[nodeNum].obj.transform.position;
		 		
		 		createLn(pos1,pos2);
		 		// The third corner of a possible triangle is a random node's position, and it may
		 		// be one of the two link ends.
		 		createTr(pos1,pos2,Nodes[Random.Range(0,nCount)].obj.transform.position);
		 	}
		 }
		 
		 
		 // присваиваем бомбы.
		 
			// делаем колоду на основе кол-ва, раздаем и после раздачи стираем использованный номер.
		
		Array bCounter=new Array();
		// Works like a deck of node indices dealt without replacement, so bombCount must not
		// exceed nCount and no node gets two bombs.
		for (int bC=0;bC<nCount;bC++) bCounter.Add(bC);
		Debug.Log("нод "+bCounter.join(" / "));

		for (int bLoop=0;bLoop<bombCount;bLoop++){
			int bInt=Random.Range(0,bCounter.length);
			Nodes[(int)bCounter[bInt]].danger=true;
			bombNums.Add(bCounter[bInt]);
		 	
		 	bCounter.RemoveAt(bInt);
		 	Debug.Log("остаток "+bCounter.join(" / "));
		 	bombCounter+=1;
		 	
		 
		 }
		 
		 
		 
		 
		 
		 // проставляем подсчитанные бомбы.
		 for (int bombLoop=0;bombLoop<nCount;bombLoop++){
		 	// Counts the linked neighbours that hold bombs. Example: if node 0 links to [1,2] and
		 	// only node 2 is a bomb, node 0 gets 1, which later selects bConnect[1].
		 	int linkedBombs=0;
		 	
		 	for (int bLinkLoop=0;bLinkLoop<Nodes[bombLoop].links.length;bLinkLoop++){
		 		if (Nodes[(int)Nodes[bombLoop].links[bLinkLoop]].danger==true){linkedBombs+=1;}
		 	}
		 	
		 
		 	Nodes[bombLoop].bombs=linkedBombs;
		 
		 }

		 
		
		 
		 // проверка сгенеренных чисел.
		 for (int zzz =0;zzz<nCount;zzz++){
		 	Debug.Log("node "+zzz+" | "+Nodes[zzz].links.join(", ")+" | "+Nodes[zzz].danger+" | "+Nodes[zzz].bombs);
		 	
		 }
		 
		 
		 
	 }
	 
	 /// <summary>
	 /// Comparer for integers that returns 1, -1 or 0 for greater, smaller or equal.
	 /// </summary>
	 public virtual int sCompare(int a,int b){
	 	if (a>b){return 1;}
 	 	if (a<b){return -1;}
 	 	return 0;
 	 }
	 
	 /// <summary>
	 /// Returns false when the two vectors are within 0.01 on every axis and true otherwise, so
	 /// true means "different".
	 /// </summary>
	 public virtual bool vCompare(Vector3 aV,Vector3 bV){
	 
	 	float fluct=0.01f;
	 	bool result=true;
	 	
	 	float _x=aV.x-bV.x;
	 	float _y=aV.y-bV.y;
	 	float _z=aV.z-bV.z;
	 
	 	if (_x>-fluct && _x<fluct && _y>-fluct && _y<fluct && _z>-fluct && _z<fluct){result=false;}
	 
	 	return result;
	 }
	 
	 
	 public virtual void createLn(Vector3 startN,Vector3 endN){
	
	 	
	 	GameObject lnTmp=null;
	 	
	 	lnTmp=(GameObject)Instantiate(lineCnct,startN,transform.rotation);
	 	lnTmp.transform.LookAt(endN);
	 	lnTmp.name= "line";
	 	Transform nTrFpos=null;
	 	// The prefab's "lTarget" child is moved to the far end, so the line spans from startN to
	 	// endN.
	 	nTrFpos=lnTmp.transform.Find("lTarget");
	 	nTrFpos.position=endN;
	 
	 }
	 
	 public virtual void createTr(Vector3 s1,Vector3 s2,Vector3 s3){
	 

	 GameObject triObj=null;
	 float rTmpVal;
	 
	 // A draw between 0.001 and 0.999 below tChance (0.20 by default) spawns the plane, roughly
	 // one link in five.
	 rTmpVal=Random.Range(0.001f,0.999f);
	 if (rTmpVal<tChance){
		 triObj=(GameObject)Instantiate(tPlane,Vector3.zero,transform.rotation);
		 triObj.name="plain";
		 Transform tr1=null;
		 // The plane's children "s01" to "s03" are placed on the three points to form the
		 // triangle.
		 tr1=triObj.transform.Find("s01");
		 tr1.position=s1;
		 Transform tr2=null;
		 tr2=triObj.transform.Find("s02");
		 tr2.position=s2;
		 Transform tr3=null;
		 tr3=triObj.transform.Find("s03");
		 tr3.position=s3;
	 	}
	 
	 }
	 
	 public virtual void Update(){
	 if (arcade==false){timeInfo.GetComponent<TextMesh>().text=string.Empty+timeShowF();}
	 
	 if (endGame==false && winGame==false){
	 
	 // Checked every frame until the game ends; the sound plays once because winGame stops further
	 // checks.
	 if (bombCounter==stepCounter){
	 
	 	AudioSource Sound=GetComponent<AudioSource>();
	 	Sound.Play();
	 
	 	winGame=true;
	 	end_TT=(int)Time.time;
	 	if (arcade==false){bestTimeSet();}
	 	
	 }
	 
	 
	 // The press time is stored on mouse down and measured on release. A hold shorter than 0.3 s
	 // selects or cycles a node, a longer hold locks a flag, and a hold of exactly 0.3 s does
	 // neither.
	 if (Input.GetMouseButtonDown(0)) 
 		curTime = Time.time;
	  if (Input.GetMouseButtonUp (0)) 
 	   {
 	       float newTime = Time.time; 
	       
	       
	       onPress=true;
 	  	    if (newTime - curTime < 0.3f) 
		       { 
 		        //выполнить короткий клик 
 		       ChangeNodeState(); 
 		       
 		       shortPress=true; 
 		        Debug.Log ( "это короткий клик" ); 
 		       } 
	        if (newTime - curTime > 0.3f) 
   	    	    {
   	    	    longPress=true;
 	    	    //выполнить длинный клик 
 	    	    SetCurrentState(); 
 	   	      Debug.Log ( "это длинный клик" ); 
      			} 
 	 }
 
 
			if (targetNode!=null){
				// Kept as screen coordinates so OnGUI can draw the label next to the selected
				// node.
				targetNodeLabel=mCam.WorldToScreenPoint(targetNode.transform.position);
		}
		 
		}
	 
	 }
	 
	 public virtual void SetCurrentState(){
	 	
	 	RaycastHit hit;
		Ray ray=mCam.ScreenPointToRay (Input.mousePosition);
		
		
		if (Physics.Raycast(ray,out hit)){
		
				
		// Works only for a long press on the node that is already selected and holds a flag: state
		// 2 or 3, since unlocked states never exceed 3.
		if (hit.transform.CompareTag("node") && targetNodeIndex<1000 && Nodes[targetNodeIndex].state>1 && Nodes[targetNodeIndex].state<102){
			int hitIndex=int.Parse(hit.transform.name);
			if (hitIndex==targetNodeIndex){
			
			// Adds 100 to lock the flag: 2 becomes 102 (declared free) and 3 becomes 103 (declared
			// bomb). States of 100 or more are never cycled or reset.
			Nodes[targetNodeIndex].state=Nodes[targetNodeIndex].state+100;
			Debug.Log("точка "+targetNodeIndex+"заблокирована к хуям");
				
			Debug.Log("точка "+targetNodeIndex+"добавлена в массив помеченных. c состоянием"+Nodes[targetNodeIndex].state);
			Debug.Log("точка "+targetNodeIndex+"добавлена в массив помеченных");
			createMarker(targetNodeIndex,Nodes[targetNodeIndex].state,false);
			}
			
		}
		
		
		}
	 
	 }
	 
	 public virtual void ChangeNodeState(){
	 
	 		RaycastHit hit;
			Ray ray=mCam.ScreenPointToRay (Input.mousePosition);
			
			
			if (Physics.Raycast(ray,out hit)){
			
			Debug.Log("ткнуто в - "+hit.transform.name);
			
			// A click off any node hides the selection marker by shrinking it and moving it far
			// away, then resets the last selected node to state 0 if it is not locked.
			if (!hit.transform.CompareTag("node")){
				mMarker.transform.localScale=Vector3.zero;
				mMarker.transform.position=hit.transform.position+new Vector3(1050,1050,1050);
				
				if (newNode==true){
				if (Nodes[targetNodeIndex].state<100){Nodes[targetNodeIndex].state=0;}
				Debug.Log("точка "+targetNodeIndex+" состояние "+Nodes[targetNodeIndex].state);
				// isBg true tells createMarker this is only a redraw, so a locked bomb passed here
				// is not counted a second time.
				createMarker(targetNodeIndex,Nodes[targetNodeIndex].state,true);
				}
				cSelector(1);
				}
			if (hit.transform.CompareTag("node")){
				targetNodeIndexOld=targetNodeIndex;
				// oldNode and newNode become true on the first valid index and stay true after
				// that.
				if (targetNodeIndexOld<1000){oldNode=true;}
				
				targetNodeIndex=int.Parse(hit.transform.name);
				if (targetNodeIndex<1000){newNode=true;}
				
				Debug.Log("точка "+targetNodeIndex+" состояние перед выделением "+Nodes[targetNodeIndex].state);
				
				showInfo=true;
				cSelector(2);
				mMarker.transform.localScale=Vector3.zero;
				mMarker.transform.position=hit.transform.position;
				targetNode=Nodes[int.Parse(hit.transform.name)].obj;
				textBombs.GetComponent<TextMesh>().text=string.Empty+Nodes[targetNodeIndex].bombs;
				textNums.GetComponent<TextMesh>().text=hit.transform.name;
				
				
				// Clicking the selected node again cycles its unlocked state 1 to 2 to 3 and back
				// to 1. Example: 3 becomes 4, which wraps to 1.
				if (targetNodeIndexOld==targetNodeIndex && Nodes[targetNodeIndex].state<100){
					
					Nodes[targetNodeIndex].state=Nodes[targetNodeIndex].state+1;
					if (Nodes[targetNodeIndex].state>3 && Nodes[targetNodeIndex].state<100){Nodes[targetNodeIndex].state=1;}
					Debug.Log("точка "+targetNodeIndex+" состояние + повторный клик "+Nodes[targetNodeIndex].state);
					createMarker(targetNodeIndex,Nodes[targetNodeIndex].state,false);
					
					}
				
				if (oldNode==true && Nodes[targetNodeIndexOld].state<100 && targetNodeIndexOld!=targetNodeIndex){
					Nodes[targetNodeIndexOld].state=0;
					createMarker(targetNodeIndexOld,Nodes[targetNodeIndexOld].state,false);
				}
				
				// Selecting a different node sets it to state 1 and clears the previous unlocked
				// node to 0, leaving locked nodes as they were.
				if (targetNodeIndexOld!=targetNodeIndex && Nodes[targetNodeIndex].state<100){
					Nodes[targetNodeIndex].state=1;
					createMarker(targetNodeIndex,Nodes[targetNodeIndex].state,false);
					if (oldNode==true && Nodes[targetNodeIndexOld].state<100){
					Nodes[targetNodeIndexOld].state=0;
					Debug.Log("точка "+targetNodeIndexOld+" состояние старой "+Nodes[targetNodeIndexOld].state);
					createMarker(targetNodeIndexOld,Nodes[targetNodeIndexOld].state,false);
					}
					
					if (oldNode==true && Nodes[targetNodeIndexOld].state>100){
					Debug.Log("точка "+targetNodeIndex+" новая точка сост. не менялось "+Nodes[targetNodeIndex].state);}
					}
				
				
				Debug.Log("old-"+targetNodeIndexOld+" new-"+targetNodeIndex);
				
				
				}
		}
		onPress=false;
	 }
	 
	  public virtual void createMarker(int nodeNum,int nodeStt,bool isBg){
	 	
	 	
	 	// Each node has one marker object at a time: the old one is destroyed and one is made for
	 	// the new state.
	 	Destroy (Nodes[nodeNum].marker);
	 	
	 	if (nodeStt==0) {Nodes[nodeNum].marker =  (GameObject)Instantiate (nullMarker, Nodes[nodeNum].obj.transform.position,transform.rotation);}// трогать нельзя.
	 	if (nodeStt==1) {
	 		Nodes[nodeNum].marker =  (GameObject)Instantiate (selcF, Nodes[nodeNum].obj.transform.position,transform.rotation);// трогать нельзя.
	 		Nodes[nodeNum].marker.transform.name="АХТУНГ!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!";
	 	}
	 	
	 
	 	// A node declared free shows its neighbour-bomb count through bConnect; if it really held
	 	// a bomb, the detonator spawns and the game is lost.
	 	if (nodeStt==102){
	 		Nodes[nodeNum].marker =  (GameObject)Instantiate (free, Nodes[nodeNum].obj.transform.position,transform.rotation);
	 		Transform tr01a=Nodes[nodeNum].marker.transform.Find("lAnchor/Plane");
	 	
	 	
	 	Renderer r = tr01a.GetComponent<Renderer>();
 		r.material.mainTexture= bConnect[Nodes[nodeNum].bombs];
		
		
		if (Nodes[nodeNum].danger==true){
		
		Instantiate(detonator,Nodes[nodeNum].obj.transform.position,transform.rotation);
		end_TT=(int)Time.time;
		endGame=true;
		}
		}
		
		
		
		
		
		
		// A node declared a bomb loses the game if it is not a bomb; otherwise it counts toward
		// the win, unless isBg marks this as a redraw.
		if (nodeStt==103){ Nodes[nodeNum].marker =  (GameObject)Instantiate (bomb, Nodes[nodeNum].obj.transform.position,transform.rotation);
		
		
		Transform tr01c=Nodes[nodeNum].marker.transform.Find("lAnchor/Plane");
	 	
	 	
	 	Renderer r3 = tr01c.GetComponent<Renderer>();
 		r3.material.mainTexture= bConnect[Nodes[nodeNum].bombs];
		
		
		
	 
		if (Nodes[nodeNum].danger==false) {
		Instantiate(detonator,Nodes[nodeNum].obj.transform.position,transform.rotation);
		end_TT=(int)Time.time;
		endGame=true;
		
		
		}
	 	if (Nodes[nodeNum].danger==true && isBg==false) {stepCounter=stepCounter+1;}
	 
	 }
	 
	 
	 // States 2 and 3 are the unlocked free and bomb flags.
	 if (nodeStt==2){Nodes[nodeNum].marker =  (GameObject)Instantiate (freeF, Nodes[nodeNum].obj.transform.position,transform.rotation); }
	 if (nodeStt==3){Nodes[nodeNum].marker =  (GameObject)Instantiate (bombF, Nodes[nodeNum].obj.transform.position,transform.rotation); }
	 
	 
	 
	 }
	 
	 
	 public virtual void cSelector(int modeclear){
	 
	 	// Both modes clear every object tagged "sM", with a 0.01 s delay; mode 2 then places link
	 	// markers on each neighbour of the selected node.
	 	if (modeclear==1 || modeclear==2){
			 GameObject[] tagT;
			 tagT=GameObject.FindGameObjectsWithTag("sM");
			 
			 
			 if (tagT.Length!=0){
			 for (int i=0;i<tagT.Length;i++){
			 	Destroy(tagT[i],0.01f);}
			 	}

	 		if (modeclear==2 && newNode==true){
				for (int k=0;k<Nodes[targetNodeIndex].links.length;k++){
		 			GameObject tSel=null;
		 			tSel=(GameObject)Instantiate(linkMarker,Nodes[(int)Nodes[targetNodeIndex].links[k]].obj.transform.position,transform.rotation);
		 		}
	 		}
	 	}
	 
	 }
	 
	 public virtual void ScoreCounter(){
	 if (arcade==true){
	 
	 	int timeCounter;
	 	
	 	// Elapsed whole seconds, raised to 1 when zero to avoid division by zero.
	 	timeCounter=end_TT-start_TT;
	 	if (timeCounter==0){timeCounter=1;}
	 	// Uses integer arithmetic. Example: nCount 4, 20 s, level 5, outLink 1 gives 4000/20 =
	 	// 200, then (200+500)*1 = 700.
	 	levelScore=(nCount*1000)/timeCounter;
	 	levelScore=(levelScore+level*100)*outLink;
	 	
	 	
	 	
	 	allScore=allScore+levelScore;
	 	
	 	PlayerPrefs.SetInt("Score", allScore);
	 	
	 	// Levels wrap from 99 back to 1; LevelStates then loads the settings for the new level
	 	// into the statics.
	 	if (level<=99){level=level+1;}
	 	if (level>99){level=1;}
	 	
	 	
	 	LevelStates();
	 }
	 }
	 
	 public virtual void LevelStates(){
	 
	 	if (level==1){nCount=3; bombCount=1;outLink=2;}
	 	if (level==2){nCount=3; bombCount=3;outLink=1;}
	 	if (level==3){nCount=3; bombCount=2;outLink=2;}
	 	if (level==4){nCount=4; bombCount=1;outLink=3;}
	 	if (level==5){nCount=4; bombCount=3;outLink=1;}
	 	if (level==6){nCount=4; bombCount=2;outLink=3;}
	 	if (level==7){nCount=8; bombCount=1;outLink=2;}
	 	if (level==8){nCount=5; bombCount=4;outLink=2;}
	 	if (level==9){nCount=5; bombCount=3;outLink=3;}
	 	if (level==10){nCount=8; bombCount=1;outLink=2;}
	 	if (level==11){nCount=6; bombCount=5;outLink=2;}
	 	if (level==12){nCount=6; bombCount=3;outLink=3;}
	 	if (level==13){nCount=9; bombCount=1;outLink=2;}
	 	if (level==14){nCount=7; bombCount=6;outLink=2;}
	 	if (level==15){nCount=7; bombCount=4;outLink=3;}
	 	if (level==16){nCount=10; bombCount=1;outLink=2;}
	 	if (level==17){nCount=8; bombCount=7;outLink=2;}
	 	if (level==18){nCount=8; bombCount=4;outLink=3;}
	 	if (level==19){nCount=11; bombCount=1;outLink=3;}
	 	if (level==20){nCount=9; bombCount=7;outLink=2;}
	 	if (level==21){nCount=9; bombCount=5;outLink=4;}
	 	if (level==22){nCount=12; bombCount=1;outLink=3;}
	 	if (level==23){nCount=10; bombCount=7;outLink=2;}
	 	if (level==24){nCount=10; bombCount=5;outLink=4;}
	 	
	 	// Random.Range with integers excludes the maximum, so this gives 13 to 19 nodes, 5 to
	 	// nCount-3 bombs and 2 to 4 links.
	 	if (level>25){nCount=Random.Range(13,20); bombCount=Random.Range(5,nCount-2); outLink=Random.Range(2,5);}
	 
	 }
	 
	 public virtual void OnGUI(){
	 	startScene ConPanel=GetComponent<startScene>();
	 
	 	if (showInfo==true && endGame==false && winGame==false && showNodeCount==true){
	 	
		 	// Screen y is flipped, because WorldToScreenPoint counts from the bottom while GUI
		 	// coordinates count from the top.
		 	GUI.Label(new Rect(targetNodeLabel.x-guiSize/4,Screen.height-targetNodeLabel.y,guiSize/2,guiSize/2), textureLabel);
		 	GUI.Label(new Rect(targetNodeLabel.x-guiSize/4,Screen.height-targetNodeLabel.y,guiSize/2,guiSize/2), textureLabelBack);
	 	}
	 	
	 
	 
	 
	 if (endGame==true){
	 	
	 	if (GUI.Button(new Rect(Screen.width/2-guiSize/2,Screen.height/2-guiSize/2,guiSize,guiSize), gameOver, ConPanel.allStyle)) { 
	 	if(arcade==true){Application.LoadLevel("5_end");}
	 	// After a loss in free play, arcade is switched back on before the next scene loads.
	 	if(arcade==false){arcade=true;Application.LoadLevel("6_fPlay");}
	 	}
	 
	 }
	 
	if (winGame==true){
		if (GUI.Button(new Rect(Screen.width/2-guiSize/2,Screen.height/2-guiSize/2,guiSize,guiSize), gameWin, ConPanel.allStyle)) { 
		
		
		if(arcade==true){
			// In arcade mode a win scores the level and advances it, then stores the new level
			// before loading the win scene.
			ScoreCounter();
			PlayerPrefs.SetInt("level",level);
			Application.LoadLevel("4_win");}
		if(arcade==false){arcade=true;Application.LoadLevel("6_fPlay");}
		}
	}
	 }
	 
	 
	 /// <summary>
	 /// Multiplies the node prefab's scale when nodes are created.
	 /// </summary>
	 private float scaleFactor=2.2f;
	 
	 public System.Type freeID=typeof(string);



	 
	 
	 
	 
	public GameObject timeInfo;
	 public GameObject timeBest;
	 
	 public float timeBestFloat;
	 
	 public float timeStart;
	 public float timeShow;
	 
	 
	 public virtual string timeShowF(){
	 	string szTime=null;
	 	
	 	// The shown time stops changing once the game is won.
	 	if (winGame==false){timeShow=Time.time-timeStart;}
	 	
	 	
	 	int minTime = (int)(timeShow / 60);
		int secTime = (int)(timeShow % 60);
		// Example: 75.34 s gives minutes 1, seconds 15 and tenths 3, displayed as "01:15.3".
		int milTime = (int)(timeShow*10 % 10);
		
		string minTimeStr=null;
		string secTimeStr=null;
		
		if (minTime<10){minTimeStr="0"+minTime;}
		if (secTime<10){secTimeStr="0"+secTime;}
		
		if (minTime>9){minTimeStr=string.Empty+minTime;}
		if (secTime>9){secTimeStr=string.Empty+secTime;}
		
		szTime=string.Empty+minTimeStr+":"+secTimeStr+"."+milTime;
		
		return szTime;
	 
	 }
	 
	 
	 public virtual string bestTimeGet(){
	 string bTT=null;	
	 float tFloatTT;
	
	
	 	// A missing record is created with the 9999999 placeholder and shown as infinity, so the
	 	// first finished run always beats it.
	 	if (PlayerPrefs.HasKey(idGen())==false){
	 		PlayerPrefs.SetFloat(idGen(),9999999);
	 		bTT=" ∞ : ∞ ";
	 		timeBestFloat=9999999;
	 		return bTT;
	 	}
	 	if (PlayerPrefs.HasKey(idGen())==true){
	 		
	 		tFloatTT=PlayerPrefs.GetFloat(idGen());
	 		
	 		if (tFloatTT<999999){
	 		int minTT = (int)(tFloatTT / 60);
			int secTT = (int)(tFloatTT % 60);
			// The tenths digit here follows a colon, not a dot. Example: 83.5 s is shown as
			// "01:23:5".
			int medTT = (int)(tFloatTT*10 % 10);
			
			string minTTStr=string.Empty+minTT;
			string secTTStr=string.Empty+secTT;
			string medTTStr=string.Empty+medTT;
			
			if (minTT<10){minTTStr="0"+minTT;}
			if (secTT<10){secTTStr="0"+secTT;}
			
			bTT=string.Empty+minTTStr+":"+secTTStr+":"+medTTStr;
	 		
	 		timeBestFloat=tFloatTT;
	 		return bTT;
	 		}
	 		
	 		if (tFloatTT>999999){
	 		bTT=" ∞ : ∞ ";
	 		timeBestFloat=tFloatTT;
			return bTT;
			}
	 		
	 	}
	 	
	 	return null;
	  }
	  
	  public virtual void bestTimeSet(){
	  
	  bool hasBest=false;
	  float tmpTime=0;
	  float bestTime=0;
	  
	  hasBest=PlayerPrefs.HasKey(idGen());
	  if (hasBest==true){
	  // The new time is measured from timeStart and only replaces the record if it is lower.
	  tmpTime=Time.time-timeStart;
	  
	  bestTime=PlayerPrefs.GetFloat(idGen());
	  }
	  if (tmpTime < bestTime ||hasBest==false){PlayerPrefs.SetFloat(idGen(),tmpTime);}
	  }
	  
	  public virtual string idGen(){
	  string str=null;
	  // The key for a best time is the configuration itself. Example: 5 nodes, 3 bombs and 2 links
	  // give "5,3,2".
	  str=string.Empty+nCount+","+bombCount+","+outLink;
	  return str;
	  }
}

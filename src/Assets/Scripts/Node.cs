/*
 * Serializable record for one graph node: its scene object, linked nodes, danger flag, bomb count,
 * state and marker object, all filled by the constructor.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Node  
{
    public GameObject obj;
    public Array links;
    public bool danger;
    public int bombs;
    public int state;
    public GameObject marker;
      public Node(GameObject objn,Array linksn,bool dangern,int bombsn,int staten, GameObject markern)    // конструктор
    {
       obj = objn;     links = linksn; danger = dangern;  bombs = bombsn; state = staten; marker = markern;
    }
}

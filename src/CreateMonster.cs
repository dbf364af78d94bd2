/*
 * Value structs for spawn rules: a float section, and monster and item entries that test a random
 * roll against a range and stop once a count reaches a cap.
 */
using UnityEngine;
using LitJson;

public struct CreateSection{
    public float x1;
    public float x2;
    public CreateSection(float xx1,float xx2){
        x1 = xx1;
        x2 = xx2;
    }
}



public struct MonsterWeight{
    public string monstername;   
    public int x1;
    public int x2;
    public int maxCount;
    public int nowCount;
    public bool isinRange(int num){
        // x1 is inclusive and x2 exclusive, so ranges 0-10 and 10-20 never both match a roll of
        // 10.
        if(num >= x1 && num < x2){
            return true;
        }         
        return false;
    }

    public bool isMax(){
        return nowCount >= maxCount;
    }
}




public struct ItemRandom{
    public int id;             //物品id
    public int randnum;        //随机数
    public int maxcount;       //最大出现数量
    public int nowcount;       //现在出现的数量
    public bool isMax(){       //是否达到最大出现上限
        return nowcount >= maxcount;
    }
    public bool isinRange(int num){  //随机出的数字是否在该范围内
        return num <=randnum ;
    }
}

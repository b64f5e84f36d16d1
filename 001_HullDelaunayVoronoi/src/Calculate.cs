/*
 * Builds a grid of (total, time) combinations from a base power, places a prefab at each
 * combination whose ratio passes a threshold, and colours it by how close its coordinates are to
 * whole numbers. Start runs the steps in a fixed order: ConditionCalculate sets power,
 * InputCalculate fills the parallel lists from it, and InsPoints reads those lists. The lists are
 * only appended to, so they must start empty for their indices to line up.
 */
using System.Collections.Generic;

using UnityCanvas = UnityEngine.Canvas;
using UnityCanvasGroup = UnityEngine.CanvasGroup;
using UnityGradient = UnityEngine.Gradient;
using UnityGameObject = UnityEngine.GameObject;
using UnityMathf = UnityEngine.Mathf;
using UnityRenderer = UnityEngine.Renderer; 
using UnityVector3 = UnityEngine.Vector3; 

using UnityRectTransform = UnityEngine.RectTransform;

using TMPro;
using System;
using UnityEngine;
using UnityEngine.UI;
using Amazon;
using Amazon.CognitoIdentity; 

public class Calculate: MonoBehaviour
{	
public float number_Reverse;
public float time_Reverse; 
public float many_Reverse; 
public float power_Reverse; 
public float ratio_Reverse; 

[Header("Simple =======================================")] 
public float power;
[System.Serializable]
    public struct FactorStruct
    {
        public ConditionNameEnum condition;
        public float factor;
    }

public List<float> factorList;


[Header("Mixed Input =================================")]
public float perSecond;
public float total;
public List<ConditionNameEnum> conditionList;
public int totalMin;
public int totalMax;
public int timeMin;
public int timeMax;

[Header("Output ================================")]
public float number;
public float time;
public float many;

[Header("Data ========================================")]
public float power_Origin;
public UnityGameObject pointPrefab;
public UnityGameObject pointIns;
public UnityVector3 pointVec3;

public UnityGradient grad;
public float diff;

[Header("Calculate")]
public List<float> perSecondList;
public List<float> totalList;
public List<float> numberList;
public List<float> timeList;

public List<float> manyList;
    // Start is called before the first frame update

    void Start()
    {
        // The expression evaluates left to right as (a*a/t)*m, so inputs 6, 1, 1 give 36 and a
        // ratio of 1.
        power_Reverse = number_Reverse * number_Reverse / time_Reverse * many_Reverse;
        ratio_Reverse = power_Reverse / 36f;
        ConditionCalculate();
        InputCalculate(); // Adjust the variables 
        InsPoints();
    }
    void Update()
    {
        
    }
    
    void ConditionCalculate()
    {   
        // Power is reset from power_Origin on each call, so the factors multiply the base value
        // and never a previous result.
        power = power_Origin;
        // Factors 
        for (int i = 0; i < factorList.Count; i++)
        {
            power *= factorList[i];
        }
        // Conditions 
        for (int i = 0; i < conditionList.Count; i ++)
        {

        }
    }

    void InputCalculate()
    {
        // Both bounds are inclusive, and each total gives a rate of power divided by that total.
        for (int i = totalMin; i < totalMax + 1; i ++)
        {
            total = i;
            totalList.Add(i);
            perSecond = power / i; 
            perSecondList.Add(perSecond);

        }


        for (int i = timeMin; i < timeMax + 1; i ++)
        {
            timeList.Add(i);
        }


        // Entries go in total-major order, so index i*timeCount + j pairs total i with time j.
        for (int i = 0; i < perSecondList.Count; i ++)
        {
            for (int j = 0; j < timeList.Count; j ++)
            {
                numberList.Add(perSecondList[i] * timeList[j]);
                // The result equals total squared over power times time: with power 12, total 4
                // and time 2, number is 6 and many is about 0.67.
                manyList.Add(totalList[i] / numberList[numberList.Count - 1]);
            }
        }
    }

    void InsPoints()
    {
        for (int i = 0; i < numberList.Count; i ++)
        {
            if (manyList[i] > 0.75f)
            {   
                
                pointIns = Instantiate(pointPrefab);
                pointVec3.x = numberList[i];
                // The remainder recovers j from the flat index, which works because of the
                // total-major order.
                pointVec3.y = timeList[i % timeList.Count];
                pointVec3.z = manyList[i];

                diff = 0;
                // Each term is the distance to the nearest integer, at most 0.5, weighted 1, 2 and
                // 4. Times are whole numbers, so the y term adds nothing.
                diff += UnityMathf.Abs(UnityMathf.RoundToInt(pointVec3.x)- pointVec3.x);
                diff += 2f * UnityMathf.Abs(UnityMathf.RoundToInt(pointVec3.y) - pointVec3.y);
                diff += 4f * UnityMathf.Abs(UnityMathf.RoundToInt(pointVec3.z) - pointVec3.z);

                // A diff of 0 samples the gradient at 1, and the sample point falls as the
                // coordinates move away from whole numbers.
                pointIns.GetComponent<MeshRenderer>().material.color = grad.Evaluate(1f-diff / 7f * 3f); 
                pointIns.transform.position = pointVec3;
            }
        }
        
    
    
    }
}

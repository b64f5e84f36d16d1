/*
 * Represents one link between two map nodes, drawn by a UI line renderer, and answers geometric
 * and identity questions about it. SetLink binds the connector to the two nodes' rects, the dot
 * and glow setters switch the line's look, and the check methods compare endpoints, group indices
 * or segment crossings with another line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extensions.Examples;

namespace UnityEngine.UI.Extensions.Examples
{
    public class Map_Line : MonoBehaviour
    {
        public bool isVisible;

        public UILineRenderer lineRenderer;
        public UILineConnector lineConnector;

        public Map_Node node_Start;
        public Map_Node node_End;

        List<Vector3> retList = new List<Vector3>();
        Vector3 line;
        Vector3 line90;

        public Sprite dotLineSprite;
        public Sprite glowLineSprite;
        public Shadow shadow;

        public void SetTransform()
        {
            lineConnector.transforms = new RectTransform[] { node_Start.rect, node_End.rect };
        }

        /// <summary>
        /// Only the node fields are swapped; the connector keeps its old rect order until
        /// SetTransform or SetLink runs again.
        /// </summary>
        public void SwapStartEnd()
        {
            Map_Node tempNode = node_Start;
            node_Start = node_End;
            node_End = tempNode;
        }

        public void SetLink()
        {
            isVisible = true;
            SetTransform();
            lineConnector.SetStretch();
        }

        public void SetDotLine()
        {
            lineRenderer.sprite = dotLineSprite;
            lineRenderer.ImproveResolution = ResolutionMode.PerSegment;
            lineRenderer.Resoloution = 10;
            lineRenderer.LineThickness = 7;
            shadow.enabled = true;
        }

        public void SetGlowLine()
        {
            lineRenderer.sprite = glowLineSprite;
            lineRenderer.ImproveResolution = ResolutionMode.PerSegment;
            lineRenderer.Resoloution = 10;
            lineRenderer.LineThickness = 15;
            shadow.enabled = false;
        }


        public Map_Node GetLinkedNode(Map_Node inputNode)
        {
            // Returns the other endpoint of this line, or null when inputNode is neither end.
            if(node_Start == inputNode)
            {
                return node_End;
            }
            else if(node_End == inputNode)
            {
                return node_Start;
            }
            return null;
        }

        public bool CheckSame(Map_Node startNode, Map_Node endNode)
        {
            // Direction is ignored: a line from A to B matches a query for B to A.
            if(node_Start == startNode && node_End == endNode)
            {
                return true;
            }
            else if(node_Start == endNode && node_End == startNode)
            {
                return true;
            }
            return false;
        }

        public bool CheckGroupSame()
        {
            if (node_Start.groupIndex == node_End.groupIndex)
            {
                return true;
            }
            return false;
        }


        //해당 선과 충돌하는지 검출
        public bool CollapseCheck(Map_Line _line)
        {
            float wireA;
            float wireB;
            float _wireA;
            float _wireB;
            float collapseX;

            // Each line is put into slope-intercept form y = a x + b and the x of their crossing
            // is solved; the result is true only if that x lies within both segments' x ranges.
            // Example: (0,0)-(2,2) gives a=1, b=0, and (0,2)-(2,0) gives a=-1, b=2, so
            // x=(2-0)/(1+1)=1, inside both ranges.
            line = node_End.pos - node_Start.pos;
            wireA = line.y / line.x;
            wireB = node_Start.pos.y - wireA * node_Start.pos.x;

            // This also overwrites the other line's cached line vector.
            _line.line = _line.node_End.pos - _line.node_Start.pos;
            _wireA = _line.line.y / _line.line.x;
            _wireB = _line.node_Start.pos.y - _wireA * _line.node_Start.pos.x;

            collapseX = (_wireB - wireB) / (wireA - _wireA);

            if (collapseX < Mathf.Min(node_Start.pos.x, node_End.pos.x) ||
                Mathf.Max(node_Start.pos.x, node_End.pos.x) < collapseX ||
                collapseX < Mathf.Min(_line.node_Start.pos.x, _line.node_End.pos.x) ||
                Mathf.Max(_line.node_Start.pos.x, _line.node_End.pos.x) < collapseX)
            {
                return false;
            }
            return true;
        }
    }
}

/*
 * Moves copies of one trail template around a rectangle with rounded corners. Play chooses the
 * style, clones it to the requested count and spaces the copies evenly along the edge. Update
 * advances every copy at the same speed, so they circle together.
 */
using UnityEngine;

namespace LanteDex
{
    /// <summary>
    /// 四边形之间轨迹，起到来回摆动的效果
    /// </summary>
    /// <remarks>
    /// 注意
    /// 1. 渲染的区域...
    /// 2. style特效，需要有几个放一起；该脚本会评估size进行摆动
    /// </remarks>
    public class FxQuadTrail : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] _objStyleTrails;   // 不同类型的拖尾源图

        private int _num;            // 拖尾个数
        private float _speed;        // 拖尾移动速度 ->  _speed / (s)
        private bool _isPlaying;     // 是否正在播放

        private GameObject[] _objTrails; // 入口为_objStyleTrail，出口为新生成的组
        private Vector3[] _quadPoss;

        /// <summary>
        /// The integer part picks the edge and the fraction gives the position along it.
        /// </summary>
        private float[] _progresss;  // 单个拖尾进度（0~4）

        /// <summary>
        /// 倒角比例参数
        /// </summary>
        /// <remarks>
        /// 0.0 表示不倒角，0.5 表示最大极限倒角
        /// </remarks>
        [SerializeField]
        [Range(0.0f, 0.5f)]
        private float _chamferRatio = 0.1f;

        /// <summary>
        /// 播放
        /// </summary>
        public void Play(int num, float speed, Vector2 size, int style = 0)
        {
            // 当拖尾个数小于等于0时，表示不进行处理
            if (num <= 0)
                return;

            _num = num;
            _speed = speed;
            _isPlaying = true;

            // 创建 4 个点
            _quadPoss = new Vector3[4];
            // Corners run bottom-left, bottom-right, top-right, top-left, so rising progress
            // travels counter-clockwise when x points right and y points up.
            _quadPoss[0] = new Vector3(-0.5f * size.x, -0.5f * size.y, 0.0f);
            _quadPoss[1] = new Vector3(0.5f * size.x, -0.5f * size.y, 0.0f);
            _quadPoss[2] = new Vector3(0.5f * size.x, 0.5f * size.y, 0.0f);
            _quadPoss[3] = new Vector3(-0.5f * size.x, 0.5f * size.y, 0.0f);

            // 克隆基础模板
            GameObject objTrail = GetTrial(style);
            string name = objTrail.name;

            _objTrails = new GameObject[num];
            _objTrails[0] = objTrail;
            for (int i = 1; i < num; ++ i)
            {
                // Slot 0 holds the template itself; the others are clones under the same parent.
                _objTrails[i] = Object.Instantiate(objTrail) as GameObject;
                _objTrails[i].transform.parent = objTrail.transform.parent;
            }

            // 计算拖尾位置
            _progresss = new float[num];
            for (int i = 0; i < num; ++ i)
            {
                // Example: three copies start at progress 0, 1.33 and 2.67.
                _progresss[i] = 4.0f * i / num;
                _objTrails[i].name = name + i.ToString("00");
                _objTrails[i].transform.localScale = Vector3.one;
                _objTrails[i].transform.localRotation = Quaternion.identity;
                _objTrails[i].transform.localPosition = GetPos(_progresss[i]);

                // 渲染队列
                _objTrails[i].renderer.material.renderQueue += 100;
            }
        }

        private void Update()
        {
            if (!_isPlaying)
                return;

            for (int i = 0; i < _num; ++ i)
            {
                _progresss[i] += _speed * Time.deltaTime;
                while (_progresss[i] > 4.0f) _progresss[i] -= 4.0f;
                while (_progresss[i] < 0.0f) _progresss[i] += 4.0f;
                _objTrails[i].transform.localPosition = GetPos(_progresss[i]);
            }
        }

        /// <summary>
        /// 计算当前point点的坐标
        /// </summary>
        /// <param name="progress">范围[0.0f, 4.0f)</param>
        private Vector3 GetPos(float progress)
        {
            Vector3 pos = Vector3.zero;
            int index1 = (int)progress;
            if (index1 == 4) index1 = 0;
            int index2 = index1 + 1;
            if (index2 == 4) index2 = 0;
            // Example: progress 2.25 lies a quarter of the way from corner 2 to corner 3.
            float value = progress - index1;
            pos = (1.0f - value) * _quadPoss[index1] + value * _quadPoss[index2];

            // Near a corner the point is pulled toward the centre. With ratio 0.1, a fraction of 0
            // scales by 0.9 and 0.1 scales by 1.0, while 0.95 scales by 0.95. The corner itself
            // scales by 0.9 from either side, so the edges meet.
            if (value < _chamferRatio)
            {
                pos *= 1 - _chamferRatio + value;
            }
            else if (value > (1.0f - _chamferRatio))
            {
                pos *= 2 - _chamferRatio - value;
            }

            return pos;
        }

        private GameObject GetTrial(int style)
        {
            int length = _objStyleTrails.Length;

            // Example: with three templates, style -1 wraps to index 2.
            style = style % length;
            if (style < 0) style += length;

            for (int i = 0; i < length; ++ i)
            {
                if (i != style)
                {
                    // Every template other than the chosen one is destroyed.
                    Object.Destroy(_objStyleTrails[i]);
                }
            }
            _objStyleTrails[style].SetActive(true);
            return _objStyleTrails[style];
        }
	}
}

/*
 * Configures a map scene. On Awake it pushes fog, ambient, skybox, halo and flare settings into
 * RenderSettings, and turns fog off when the performance setting disables scene fog. At run time
 * it answers two queries for a position: ground height and a ground tilt angle. Height comes from
 * the triangles of a mesh whose world-space vertices were precomputed by GeneraMeshInfo and
 * serialized; with no mesh assigned, it comes from linear interpolation between marker transforms
 * along x. The angle comes from the first x range that contains the position.
 */
using UnityEngine;

public class PSMapInfo : MonoBehaviour
{
    #region 变量字段
    [SerializeField]
    private ShadowBase.ShadowType _shadowType = ShadowBase.ShadowType.Quad;
    [SerializeField, Range(0f, 1f)]
    private float _shadowIntensity = 1f;
    [SerializeField]
    private bool _isFreeProjector;
    [SerializeField]
    private float _projectorHeight = 5f;
    [SerializeField]
    private float _projectorFarClipPlane = 10f;
    [SerializeField]
    private bool _ignoreHeight;

    [SerializeField]
    private MeshFilter _meshFilter;

    [SerializeField]
    private Transform[] _heightPoints;

    /// <summary>
    /// 环境信息
    /// </summary>
    [SerializeField]
    private RenderInfo _renderInfo;

    /// <summary>
    /// 角度信息
    /// </summary>
    [SerializeField]
    private AngleInfo[] _angleInfos;

    /// <summary>
    /// 渲染前预处理的数据，不需要可视化
    /// </summary>
    [SerializeField, HideInInspector]
    private int _trianglesNum;
    /// <summary>
    /// _triangles holds three vertex indices per triangle into _worldVertices. _trianglesNum is its
    /// length divided by 3.
    /// </summary>
    [SerializeField, HideInInspector]
    private int[] _triangles;
    [SerializeField, HideInInspector]
    private Vector3[] _worldVertices;
    #endregion



    #region 属性
    public ShadowBase.ShadowType shadowType
    {
        get
        {
            return _shadowType;
        }
    }

    public float shadowIntensity
    {
        get
        {
            return _shadowIntensity;
        }
    }

    public bool isFreeProjector
    {
        get { return _isFreeProjector; }
    }

    public float projectorHeight
    {
        get { return _projectorHeight; }
    }

    public float projectorFarClipPlane
    {
        get { return _projectorFarClipPlane; }
    }

    public bool ignoreHeight
    {
        get { return _ignoreHeight; }
    }
    #endregion

    #region 接口方法
    /// <summary>
    /// Walks the triangles in order and uses the first one whose To2D projection contains the point
    /// and is not degenerate. It returns 0 when there is no such triangle.
    /// </summary>
    public float GetHeight(Vector3 p3D)
    {
        if (null == _meshFilter)
        {
            return GetHeightFromX(p3D.x);
        }

        Vector3 A;
        Vector3 B;
        Vector3 C;
        Vector2 aa;
        Vector2 bb;
        Vector2 cc;
        Vector2 pointOnMeshPanel;
        Vector2 ab, ac, ap;
        for (int i = 0; i < _trianglesNum; i++)
        {
            A = _worldVertices[_triangles[3 * i]];
            B = _worldVertices[_triangles[3 * i + 1]];
            C = _worldVertices[_triangles[3 * i + 2]];

            aa = A.To2D();
            bb = B.To2D();
            cc = C.To2D();

            pointOnMeshPanel = p3D.To2D();
            if (PointInTriangle((Vector3)aa, (Vector3)bb, (Vector3)cc, (Vector3)pointOnMeshPanel))
            {
                ab = bb - aa;
                ac = cc - aa;
                ap = pointOnMeshPanel - aa;
                if (!ValidVector2(ab))
                {
                    continue;
                }

                if (!ValidVector2(ac))
                {
                    continue;
                }

                // Parallel edges mean a degenerate triangle, which would put a zero in the lambda
                // denominator below.
                if (SameDirection(ab, ac))
                {
                    continue;
                }

                // Solves ap = miu·ab + lambda·ac; crossing both sides with ab leaves lambda =
                // cross(ab, ap) / cross(ab, ac). For aa=(0,0), bb=(2,0), cc=(0,2) and p=(1,0.5),
                // this gives lambda = (2·0.5)/(2·2) = 0.25 and miu = (1 − 0)/2 = 0.5.
                float lambda = (ab.x * ap.y - ab.y * ap.x) / (ab.x * ac.y - ab.y * ac.x);
                // Recovers miu from the x component, switching to y when ab.x is 0 to avoid
                // dividing by zero. ab cannot be zero in both components, since ValidVector2
                // already rejected that.
                float miu = (ab.x == 0 ? (ap.y - lambda * ac.y) / ab.y : (ap.x - lambda * ac.x) / ab.x);

                // Applying the same weights to the 3D corners gives the point on the triangle's
                // plane, and its y is the height.
                return (miu * (B - A) + lambda * (C - A) + A).y;
            }
        }

        return 0f;
    }

    public Vector3 GetAngle(Vector3 p3D)
    {
        if (ArrayHelper.IsNullOrEmpty(_angleInfos))
        {
            return Vector3.zero;
        }

        for (int i = 0; i < _angleInfos.Length; i++)
        {
            if (_angleInfos[i] == null)
            {
                continue;
            }
            // Ranges are half-open: beganX is included and endedX is excluded. When ranges
            // overlap, the first matching entry wins.
            if (p3D.x < _angleInfos[i].endedX && p3D.x >= _angleInfos[i].beganX)
            {
                return _angleInfos[i].euler;
            }
        }
        return Vector3.zero;
    }

    private float GetHeightFromX(float x)
    {
        // With fewer than two markers there is no segment to interpolate, so the height is 0.
        if (_heightPoints == null || _heightPoints.Length < 2)
        {
            return 0f;
        }

        for (int i = 0; i < _heightPoints.Length - 1; ++i)
        {
            // This test only matches when the markers are listed with x decreasing. An x outside
            // every segment yields 0.
            if (x < _heightPoints[i].position.x)
            {
                if (x >= _heightPoints[i + 1].position.x)
                {
                    float half1 = Mathf.Abs(x - _heightPoints[i].position.x);
                    float half2 = Mathf.Abs(x - _heightPoints[i + 1].position.x);
                    // k is the weight of marker i. With markers at x=10 (y 2) and x=0 (y 4) and
                    // x=2.5, half1 is 7.5, half2 is 2.5 and k is 0.25, so the height is 2·0.25 +
                    // 4·0.75 = 3.5.
                    float k = half2 / (half1 + half2);
                    Vector3 p1 = _heightPoints[i].position;
                    return p1.y * k + _heightPoints[i + 1].position.y * (1f - k);
                }
            }
        }
        return 0f;
    }
    #endregion

    #region mono方法
    void Awake()
    {
        ApplyRenderSettings();
    }
    #endregion

    #region 设置环境光配置
    private void ApplyRenderSettings()
    {
        RenderSettings.fog = _renderInfo.fog;
        RenderSettings.fogColor = _renderInfo.fogColor;
        RenderSettings.fogMode = _renderInfo.fogmode;
        RenderSettings.fogDensity = _renderInfo.fogDensity;
        RenderSettings.fogStartDistance = _renderInfo.linearFogStart;
        RenderSettings.fogEndDistance = _renderInfo.linearFogEnd;
        RenderSettings.ambientLight = _renderInfo.ambientLight;
        RenderSettings.skybox = _renderInfo.skyboxMaterial;
        RenderSettings.haloStrength = _renderInfo.haloStrength;
        RenderSettings.flareStrength = _renderInfo.flareStrength;
        RenderSettings.flareFadeSpeed = _renderInfo.flareFadeSpeed;
        // sceneFog reads the profiles that PSPerformanceSetting stores in its Awake, so that
        // component must wake before this map. Its fog choice can only turn the map's fog off.
        if (!PSPerformanceSetting.sceneFog)
        {
            RenderSettings.fog = false;
        }
    }
    #endregion

    #region 生成相关数据
    private void GeneraMeshInfo()
    {
        if (null == _meshFilter)
        {
            return;
        }

        Mesh mesh = _meshFilter.mesh;
        if (null == mesh)
        {
            return;
        }
        // The triangle indices and world vertices are kept in serialized fields so that GetHeight
        // never needs the mesh itself.
        _triangles = mesh.triangles.Clone() as int[];
        _trianglesNum = _triangles.Length / 3;

        Vector3[] vertices = mesh.vertices;
        int length = vertices.Length;
        _worldVertices = new Vector3[length];
        for (int i = 0; i < vertices.Length; i++)
        {
            // Vertices are baked in world space using the transform at generation time. If the
            // mesh object is moved or scaled later, the data must be regenerated for heights to
            // match.
            _worldVertices[i] = _meshFilter.transform.TransformPoint(vertices[i]);
        }
    }
    #endregion

    #region 辅助方法
    /// <summary>
    /// This is a barycentric test in the plane of A, B and C: u weights C − A and v weights B − A.
    /// P counts as inside when both are non-negative and u + v ≤ 1, so points on an edge count as
    /// inside too.
    /// </summary>
    private bool PointInTriangle(Vector3 A, Vector3 B, Vector3 C, Vector3 P)
    {
        Vector3 v0 = C - A;
        Vector3 v1 = B - A;
        Vector3 v2 = P - A;

        float dot00 = Vector3.Dot(v0, v0);
        float dot01 = Vector3.Dot(v0, v1);
        float dot02 = Vector3.Dot(v0, v2);
        float dot11 = Vector3.Dot(v1, v1);
        float dot12 = Vector3.Dot(v1, v2);
        float inverDeno = 1 / (dot00 * dot11 - dot01 * dot01);
        float u = (dot11 * dot02 - dot01 * dot12) * inverDeno;
        if (u < 0 || u > 1)
        {
            return false;
        }
        float v = (dot00 * dot12 - dot01 * dot02) * inverDeno;
        if (v < 0 || v > 1)
        {
            return false;
        }

        return u + v <= 1;
    }

    private bool ValidVector2(Vector2 v)
    {
        if (v.x == 0f && v.y == 0f)
        {
            return false;
        }

        return true;
    }

    private bool SameDirection(Vector2 v1, Vector2 v2)
    {
        // A zero 2D cross product is true for opposite directions as well as matching ones.
        return Mathf.Abs(v1.x * v2.y - v1.y * v2.x) < float.Epsilon;
    }
    #endregion

    #region RenderInfo
    [System.Serializable]
    public class RenderInfo
    {
        public bool fog = true;
        public Color fogColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public FogMode fogmode = FogMode.Linear;
        public float fogDensity = 1.0f;
        public float linearFogStart = 0.0f;
        public float linearFogEnd = 300.0f;
        public Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1.0f);
        public Material skyboxMaterial;
        public float haloStrength = 0.5f;
        public float flareStrength = 1.0f;
        public float flareFadeSpeed = 3.0f;
    }
    #endregion

    [System.Serializable]
    private sealed class AngleInfo
    {
        public float beganX;
        public float endedX;
        public Vector3 euler = Vector3.zero;
    }
}

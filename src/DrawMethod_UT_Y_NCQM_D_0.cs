/*
 * Turns named dimensions into one coloured, placed solid, registered under the key
 * "UT_Y_NCQM_D_0". The returned action reads sizes and angles, builds four rectangular profiles
 * and lofts them in two pairs. It unions the two lofts, deletes the profiles, then rotates and
 * moves the result. It finally stores every input parameter on the solid and sets its colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;      // 如果你用到了 Color
using MainFormWithIterface;   // 接口
using Mrx.Plugin;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_UT_Y_NCQM_D_0   // 命名空间不限
{
    public class DrawMethod_UT_Y_NCQM_D_0 : IDrawMethod
    {

        /// <summary>
        /// Nothing is drawn until a caller invokes the returned action with string parameters,
        /// numeric parameters and an id list.
        /// </summary>
        public (string[] array, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new[] { "UT_Y_NCQM_D_0" }, (s, d, tempIds) =>
            {
                //绘制函数体

                //声明double类型的参数
                double NCQMH1 = d["NCQMH1"];            // 拓宽段厚度 (管道轴线方向,上侧)
                // Each lookup throws KeyNotFoundException if its key is absent, and this happens
                // before any object is created.
                double NCQMH2 = d["NCQMH2"];            // 拓宽段厚度 (管道轴线方向,下侧)
                double CQL = d["CQL"];             // 拓宽段长度 (管道径向方向)
                double NCQMW1 = d["NCQMW1"];            // 拓宽段宽度 (靠近加宽段的一侧)
                double NCQMW2 = d["NCQMW2"];            // 加宽段厚度
                double TMH1 = d["TMH1"];              // 提斜段厚度
                double OL = 5;                  // 外壳长度
                double f = 0.001;                 // 小数量

                double BP = d["BP"];
                double anglerad = d["P"] * Math.PI / 180;
                double W = d["W"];
                double glcanglerad = d["a"] * Math.PI / 180;

                //创建新的拓宽段实体
                double x1 = NCQMW1 + NCQMW2;                  //实体1的顶面坐标
                double y1 = x1 + NCQMH2 / BP;
                // Math.Abs(π/2 − a) is how far angle a leans from 90°. At a = 90° its cosine is 1
                // and its tangent 0, so y1k, z1k1 and z1k2 all become 0. The cosine divisor
                // reaches zero at a = 0° or 180°, and BP must be nonzero.
                double k1 = OL - TMH1 + (W - NCQMW1) / Math.Cos(Math.Abs(Math.PI / 2 - glcanglerad)) * Math.Tan(anglerad);
                // Example with P = 0 and TMH1 = 2: tan is 0, so k1 = z1 = k2 = 3, which puts the
                // profile bottoms at z = −2.
                double z1 = k1 - (x1 - NCQMW1) / Math.Cos(Math.Abs(Math.PI / 2 - glcanglerad)) * Math.Tan(anglerad);
                double k2 = z1 - NCQMH2 / (BP * Math.Cos(Math.Abs(Math.PI / 2 - glcanglerad))) * Math.Tan(anglerad);
                double y1k = x1 * Math.Tan(Math.Abs(Math.PI / 2 - glcanglerad));
                double z1k1 = NCQMW1 * Math.Tan(Math.Abs(Math.PI / 2 - glcanglerad));
                double z1k2 = NCQMH2 / BP * Math.Tan(Math.Abs(Math.PI / 2 - glcanglerad)) + y1k;

                //放置位置与旋转角
                double posX = d["x"];
                double posY = d["y"];
                double posZ = d["z"];
                double northAngle = d["北偏角"];

                Point[] Points1 = new Point[4];              //实体1坐标点组
                Point[] Points2 = new Point[4];             //实体2坐标点组
                Point[] Points3 = new Point[4];             //实体3坐标点组
                Point[] Points4 = new Point[4];              //实体4坐标点组

                //确定拓宽段坐标
                Points1[0] = new Point(y1, -z1k2, -OL + k2 + f);
                // Profile 1 lies in the plane x = y1, which is NCQMH2 / BP beyond profile 2's
                // plane x = x1. It is only f high, so the first loft narrows from NCQMH2 down to a
                // sliver.
                Points1[1] = new Point(y1, -z1k2 - CQL, -OL + k2 + f);
                Points1[2] = new Point(y1, -z1k2 - CQL, -OL + k2);
                Points1[3] = new Point(y1, -z1k2, -OL + k2);

                //确定加宽段坐标
                Points2[0] = new Point(x1, -y1k, -OL + z1 + NCQMH2);
                Points2[1] = new Point(x1, -y1k - CQL, -OL + z1 + NCQMH2);
                Points2[2] = new Point(x1, -y1k - CQL, -OL + z1);
                Points2[3] = new Point(x1, -y1k, -OL + z1);

                //确定加宽段坐标
                Points3[0] = new Point(x1, -y1k, -OL + z1 + NCQMH1);
                // Profiles 3 and 4 are both NCQMH1 high and sit in the planes x = x1 and x =
                // NCQMW1, so the second loft spans NCQMW2.
                Points3[1] = new Point(x1, -y1k - CQL, -OL + z1 + NCQMH1);
                Points3[2] = new Point(x1, -y1k - CQL, -OL + z1);
                Points3[3] = new Point(x1, -y1k, -OL + z1);

                //确定提斜段坐标
                Points4[0] = new Point(NCQMW1, -z1k1, -OL + k1 + NCQMH1);
                Points4[1] = new Point(NCQMW1, -z1k1 - CQL, -OL + k1 + NCQMH1);
                Points4[2] = new Point(NCQMW1, -z1k1 - CQL, -OL + k1);
                Points4[3] = new Point(NCQMW1, -z1k1, -OL + k1);

                //创建拓宽段线条
                UInt64 tempId1 = CCreateObject.CreatePline(ref Points1[0], Points1.Length, true);
                // Each call passes an array as a reference to its first element plus its length.
                UInt64 tempId2 = CCreateObject.CreatePline(ref Points2[0], Points2.Length, true);
                UInt64 tempId3 = CCreateObject.CreatePline(ref Points3[0], Points3.Length, true);
                UInt64 tempId4 = CCreateObject.CreatePline(ref Points4[0], Points4.Length, true);

                //将拓宽段线条col1[]初始化
                UInt64[] col1 = new UInt64[] { tempId1, tempId2 };
                UInt64[] col2 = new UInt64[] { tempId3, tempId4 };

                //创建拓宽段长方体
                UInt64 tempId5 = CCreateObject.LoftSolid(ref col1[0], col1.Length);
                // The loft pairs are 1 with 2 and 3 with 4, and their union tempId7 is the only id
                // used afterwards.
                UInt64 tempId6 = CCreateObject.LoftSolid(ref col2[0], col2.Length);

                //获取长方体Id
                UInt64[] col3 = new UInt64[] { tempId5, tempId6 };

                //创建长方体
                UInt64 tempId7 = CCreateObject.BoolUnion(ref col3[0], col3.Length);

                //删除体面
                CCreateObject.ObjectDelete(tempId1);
                CCreateObject.ObjectDelete(tempId2);
                CCreateObject.ObjectDelete(tempId3);
                CCreateObject.ObjectDelete(tempId4);

                //将创建的两个实体沿Z轴旋转θ度
                CCreateObject.ObjectTransform_Z(tempId7, northAngle);

                //移动速调器实体至指定位置处
                CCreateObject.ObjectMove(tempId7, new Point(0, 0, 0), new Point(posX, posY, posZ));

                // String values are stored as they are and numbers through ToString, so every
                // input parameter travels with the solid.
                foreach (var dd in s)
                {
                    Tools.AddXData(tempId7, dd.Key, dd.Value);
                }

                foreach (var dd in d)
                {
                    Tools.AddXData(tempId7, dd.Key, dd.Value.ToString());
                }

                //改变颜色
                Color color = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                // WebColorConverter accepts names or hex strings, so "#FF0000" gives R 255, G 0, B
                // 0. A missing "color" key throws only after the solid is built.
                Tools.SetObjectColor(tempId7, color.R, color.G, color.B);
            });
        }
    }
}

namespace ObdaLin.Framework
{
    /// <summary>
    /// 数据TAG
    /// </summary>
    public class DataTag
    {
        /// <summary>
        /// tag配置Key
        /// </summary>
        public enum tagChKey { 
            QC=0,  //QC
            PC=1,  //PC
            CH=2,  //机器人开头
            MT=3,  //合针机
            MR=4   //磁力返还
        }


    }
}

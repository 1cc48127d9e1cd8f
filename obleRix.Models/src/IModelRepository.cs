/*
 * Stores models: Save writes one to a path and reports success as a bool, Read loads one by UMID,
 * and Type names the repository kind.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 提供模型读取及存储的介面
    /// </summary>
    public interface IModelRepository
    {
        bool Save(IBaseModel iBaseModel, string path);

        IBaseModel Read(string umid);

        string Type { get; }
    }
}

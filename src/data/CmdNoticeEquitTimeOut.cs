/*
 * Protobuf-net message with one repeated field, article_list, under tag 1. Each ArticleInfo is
 * written as its own length-delimited tag 1 entry, and incoming fields this class does not declare
 * are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
 namespace data {
    [Serializable, ProtoContract(Name = @"CmdNoticeEquitTimeOut")]
    public class CmdNoticeEquitTimeOut : IExtensible
    {
        private IExtension extensionObject;
        private readonly List<ArticleInfo> _article_list = new List<ArticleInfo>();
        [ProtoMember(1, Name = @"article_list", DataFormat = DataFormat.Default)]
        public List<ArticleInfo> article_list
        {
            get { return _article_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

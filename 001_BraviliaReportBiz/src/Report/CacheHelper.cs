/*
 * Stores, reads and removes objects in the ASP.NET application cache, which is one store shared by
 * every request. Entries expire in one of three ways: when a watched file changes, after a sliding
 * window of minutes, or at an absolute time counted in seconds. The insert and read methods go
 * through HttpContext.Current, so they need a current request. The remove methods use
 * HttpRuntime.Cache, which is the same cache object, so they also work outside a request.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using System.Collections;


namespace Bravilia.Report.Biz.Report
{
    /// <summary>
    /// 缓存操作帮助类
    /// </summary>
    public class CacheHelper
    {
        /// <summary>
        /// 缓存文件
        /// </summary>
        /// <param name="key">项的名称</param>
        /// <param name="obj">项的值</param>
        /// <param name="fileName">在该项上建立的依赖文件名</param>
        public static void InsertFile(string key, object obj, string fileName)
        {
            // The dependency ties the entry to the file, so the cache drops the entry when that
            // file changes. Unlike the other insert methods, this one has no null check on obj.
            CacheDependency f = new CacheDependency(fileName);//建立依赖
            System.Web.HttpContext.Current.Cache.Insert(key, obj, f);
        }

        /// <summary>
        /// 缓存(有效期=10分)
        /// </summary>
        /// <param name="key">项的名称</param>
        /// <param name="obj">项的值</param>
        public static void Insert(string key, object obj)
        {
            if (obj != null)
            {
                // Ten-minute default for the overload below. A null obj is skipped here and never
                // reaches it.
                int expires = 10;
                Insert(key, obj, expires);
            }
        }

        /// <summary>
        /// 缓存
        /// </summary>
        /// <param name="key">项的名称</param>
        /// <param name="obj">项的值</param>
        /// <param name="expires">有效期(单位:分)</param>
        public static void Insert(string key, object obj, int expires)
        {
            if (obj != null)
            {
                // Sliding expiration: each read restarts the timer. With expires = 10, the entry
                // is dropped only after 10 minutes pass without an access. A null obj is ignored
                // silently.
                System.Web.HttpContext.Current.Cache.Insert(key, obj, null, Cache.NoAbsoluteExpiration, new TimeSpan(0, expires, 0));
            }
        }

        /// <summary>
        /// 缓存(不可调整过期设置)
        /// </summary>
        /// <param name="key">项的名称</param>
        /// <param name="obj">缓存的值</param>
        /// <param name="expiresSeconds">缓存失效时长(单位:秒)</param>
        public static void InsertAbsolute(string key, object obj, double expiresSeconds)
        {
            if (obj != null)
            {
                // Absolute expiration: with expiresSeconds = 30, the entry is removed 30 seconds
                // after insertion, however often it is read.
                System.Web.HttpContext.Current.Cache.Insert(key, obj, null, System.DateTime.Now.AddSeconds(expiresSeconds), Cache.NoSlidingExpiration);
            }
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static bool IsExist(string strKey)
        {
            //判断是否存在
            if (System.Web.HttpContext.Current.Cache[strKey] == null)
                return false;
            // A key counts as present only while its stored value is non-null.
            return true;
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static object GetCache(string key)
        {
            // A null or empty key returns null without touching the cache.
            if (string.IsNullOrEmpty(key))
                return null;
            return System.Web.HttpContext.Current.Cache.Get(key);
        }

        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T Get<T>(string key)
        {
            object obj = GetCache(key);
            // A missing key gives default(T), for example 0 for int or null for a class. A stored
            // value of another type makes the cast throw InvalidCastException.
            return obj == null ? default(T) : (T)obj;
        }

        /// <summary>
        /// 移除指定缓存
        /// </summary>
        /// <param name="CacheKey">缓存KEY</param>
        public static void RemoveAllCache(string CacheKey)
        {
            System.Web.Caching.Cache cache = System.Web.HttpRuntime.Cache;
            // Despite the name, this removes only the single given key. Removing a key that is
            // absent does nothing.
            cache.Remove(CacheKey);
        }

        /// <summary>
        /// 移除全部
        /// </summary>
        public static void RemoveAllCache()
        {
            System.Web.Caching.Cache cache = System.Web.HttpRuntime.Cache;
            IDictionaryEnumerator CacheEnum = cache.GetEnumerator();
            while (CacheEnum.MoveNext())
            {
                // Removes each key the enumerator yields, which empties the whole application
                // cache for every user.
                cache.Remove(CacheEnum.Key.ToString());
            }
        }
    }
}

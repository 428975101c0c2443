/*
 * Declares DispatchInfo, a plain holder of six public string fields, including IsEmpty, which is
 * text.
 */
using System;
namespace LordaLia.Gohub.Client
{
    public class DispatchInfo 
    {
        public String Date;
        public String Description;
        public String Number;
        public String Type;
        public String WagOwner;
        public String IsEmpty;
    }
}

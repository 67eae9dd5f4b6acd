using System.Diagnostics;

namespace com.velvotec.api.tokens.token
{
    public class TokenDebugStack
    {
        public int sequence;
        public StackFrame[] stackFrame;
        public object oo;

        public TokenDebugStack(StackFrame[] se, object o, int i)
        {
            this.sequence = i;
            this.stackFrame = se;
            this.oo = o;
        }

    }
}

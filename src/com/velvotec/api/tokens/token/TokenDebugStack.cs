/*
 * Plain holder for one debug-stack entry: captured stack frames, an info object and a sequence
 * number, all public.
 */
using System.Diagnostics;

namespace com.velvotec.api.tokens.token
{
    public class TokenDebugStack
    {
        public int sequence;
        public StackFrame[] stackFrame;
        public object info;

        public TokenDebugStack(StackFrame[] stackFrame, object info, int sequence)
        {
            this.sequence = sequence;
            this.stackFrame = stackFrame;
            this.info = info;
        }

    }
}

// Stand-in for the Unity engine (UnityEngine): Coroutine, a running IEnumerator of a MonoBehaviour. It steps
// until its next yield and then waits for what it yielded: null or a number (one frame), WaitForSeconds,
// a WWW or AsyncOperation (until done), a Coroutine (until it ends), or a nested IEnumerator.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class Coroutine : YieldInstruction {
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Routine;
		private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		private object m_Waiting;
		private float m_ResumeTime;
		private int m_YieldFrame;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			m_Owner = owner;
			m_Routine = routine;
			m_Stack.Push(routine);
		}

		internal void Stop() {
			m_Done = true;
		}

		// Whether what it waits for has come.
		internal bool IsReady() {
			if (m_Done) {
				return false;
			}
			object w = m_Waiting;
			if (w is WaitForSeconds) {
				return Time.time >= m_ResumeTime;
			}
			if (w is Coroutine) {
				return ((Coroutine)w).m_Done;
			}
			if (w is WWW) {
				return ((WWW)w).isDone;
			}
			if (w is AsyncOperation) {
				return ((AsyncOperation)w).isDone;
			}
			return Time.frameCount > m_YieldFrame;
		}

		// Runs the routine until it yields again or ends.
		internal void Step() {
			while (!m_Done) {
				if (m_Owner.m_Destroyed) {
					m_Done = true;
					return;
				}
				IEnumerator top = m_Stack.Peek();
				bool moved;
				try {
					moved = top.MoveNext();
				} catch (Exception e) {
					m_Done = true;
					Debug.LogException(e);
					return;
				}
				if (m_Done) {
					return;
				}
				if (!moved) {
					m_Stack.Pop();
					if (m_Stack.Count == 0) {
						m_Done = true;
						return;
					}
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator) {
					m_Stack.Push((IEnumerator)yielded);
					continue;
				}
				m_Waiting = yielded;
				m_YieldFrame = Time.frameCount;
				if (yielded is WaitForSeconds) {
					m_ResumeTime = Time.time + ((WaitForSeconds)yielded).m_Seconds;
				}
				return;
			}
		}
	}
}

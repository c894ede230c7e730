//This is auto-generated code. Do not modify it, as it probably will be overwritten soon.

public enum RandomType {
  /// <summary>
  /// The first member is zero, so an unset field reads as undefined rather than as r1.
  /// </summary>
  undefined,
  r1,
  r2,
  r3,
  r4,
  r5,
  r6,
  r7,
  r8,
  r9,
  r10,
  r11,
  r12,
  r13,
  r14,
  r15
}

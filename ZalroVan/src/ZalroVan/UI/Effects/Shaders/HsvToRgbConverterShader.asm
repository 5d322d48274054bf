// HsvToRgbConverterEffect: colours a weather value by hue. s0: the element's picture, the value as
// a fraction of c8.x (MinValue) .. c9.x (MaxValue) in red + green / 255 (premultiplied). The value
// above MinValue, at most c10.x (Difference), times c12.x (GapRatio) degrees, is added to c2.x
// (HRangeStart) to give the hue; saturation and brightness are full, alpha is the input's times
// c4.x (Opacity).
ps_2_0
def c20, 1, 0, 0.00392156863, 0.00277777778
def c21, 3, 2, 4, 6
dcl t0.xy
dcl_2d s0
texld r0, t0, s0
mov r1, c20
max r1.w, r0.w, r1.z
rcp r1.w, r1.w
mad r1.x, r0.y, r1.z, r0.x
mul r1.x, r1.x, r1.w           ; the value's fraction
mov r2, c9
add r2.x, r2.x, -c8.x
mul r1.x, r1.x, r2.x           ; value - MinValue
min r1.x, r1.x, c10.x
mul r1.x, r1.x, c12.x
add r1.x, r1.x, c2.x           ; hue in degrees
mul r1.x, r1.x, c20.w
frc r1.x, r1.x
mov r3, c21
mul r1.x, r1.x, r3.w           ; hue in sixths of the circle
mov r4, c20
add r4.x, r1.x, -r3.x
add r4.y, r1.x, -r3.y
add r4.z, r1.x, -r3.z
abs r4.xyz, r4
mov r5, c20
add r5.x, r4.x, -r5.x          ; red = |h - 3| - 1
add r5.y, r3.y, -r4.y          ; green = 2 - |h - 2|
add r5.z, r3.y, -r4.z          ; blue = 2 - |h - 4|
max r5.xyz, r5, c20.y
min r5.xyz, r5, c20.x
mul r5.w, r0.w, c4.x
mul r5.xyz, r5, r5.w
mov oC0, r5

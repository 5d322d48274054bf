// ScalarGridWeatherEffect: the scalar grid's value at each point of the view, blended between two
// forecast steps. s0: the first step's grid image (the element's own picture), s1: the second
// step's, s2: the projection column (the grid image's row for a band of the Mercator ordinate, as
// red + green / 255). c4.x: the blend ratio; c5: the view's left, top, right, bottom in grid image
// coordinates (x wraps round the world). Out: the blended texel (value's high byte in red, low byte
// in green), premultiplied.
ps_2_0
def c20, 1, 0, 0.00392156863, 0.5
dcl t0.xy
dcl_2d s0
dcl_2d s1
dcl_2d s2
mov r0, c20
mov r7, c5
lrp r0.x, t0.x, r7.z, r7.x     ; x = left + (right - left) * u
frc r0.x, r0.x
mov r1, c20
lrp r1.y, t0.y, r7.w, r7.y     ; Mercator band of the point
mov r1.x, c20.w
texld r2, r1, s2
mad r0.y, r2.y, c20.z, r2.x    ; grid image row
texld r3, r0, s0
texld r4, r0, s1
mov r6, c4
lrp r5, r6.x, r4, r3
mul r5, r5, r2.w
mov oC0, r5

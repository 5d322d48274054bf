// VectorGridWeatherEffect: the vector grid's size (wind speed) at each point of the view, blended
// between two forecast steps. Inputs as ScalarGridWeatherShader; the grid images hold u in red and
// v in green, as fractions of c8.x (MinValue) .. c9.x (MaxValue). Out: the speed as a fraction of
// MaxValue in red (premultiplied), for HsvToRgbConverterShader.
ps_2_0
def c20, 1, 0, 0.00392156863, 0.5
dcl t0.xy
dcl_2d s0
dcl_2d s1
dcl_2d s2
mov r0, c20
mov r7, c5
lrp r0.x, t0.x, r7.z, r7.x
frc r0.x, r0.x
mov r1, c20
lrp r1.y, t0.y, r7.w, r7.y
mov r1.x, c20.w
texld r2, r1, s2
mad r0.y, r2.y, c20.z, r2.x
texld r3, r0, s0
texld r4, r0, s1
mov r6, c4
lrp r5, r6.x, r4, r3           ; blended u, v, premultiplied
mov r6, c20
max r6.w, r5.w, r6.z
rcp r6.w, r6.w
mul r5.xy, r5, r6.w            ; u, v as fractions
mov r7, c9
add r7.y, r7.x, -c8.x          ; MaxValue - MinValue
mad r5.xy, r5, r7.y, c8.x      ; u, v
mul r5.xy, r5, r5
add r5.x, r5.x, r5.y
rsq r5.x, r5.x
rcp r5.x, r5.x                 ; speed
rcp r7.z, r7.x
mul r5.x, r5.x, r7.z
min r5.x, r5.x, r6.x           ; speed / MaxValue, at most 1
mov r8, c20
mul r8.x, r5.x, r5.w
mov r8.y, r6.y
mov r8.w, r5.w
mul r8, r8, r2.w
mov oC0, r8

;zg30
;1D sequence using a 30 degree flip angle

#include <Avance.incl>

1 ze
2 30m
  d1
  p1*0.33 ph1
  go=2 ph31
  30m mc #0 to 2 F0(zd)
exit

ph1=0 2 2 0 1 3 3 1
ph31=0 2 2 0 1 3 3 1

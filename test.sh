cd "$(dirname "$0")"
dotnet build || exit 1
nginx -p $PWD -c nginx.conf
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 & pid=$!
trap 'kill $pid; rm -f $j; nginx -p $PWD -c nginx.conf -s stop 2>/dev/null' EXIT
h=127.0.0.1:8080; u=$h/Home; j=$(mktemp); p=0; f=0
c() { if curl -s "${@:3}" | tr -d '\n' | grep -q -- "$2"; then ((p++)); else ((f++)); echo "FAIL: $1"; fi; }
for i in {1..60}; do curl -sfo /dev/null $u/GetCssStart && break; sleep 2; done
c GetCssStart 'text/css.*body { background-color : #fff; }' -i $u/GetCssStart
sed 's/^@brand-primary:.*/@brand-primary: #f00;/' src/Content/bootstrap/variables.less | curl -s -c $j --data-binary @- $u/SendVariables
c SendVariables 'btn-primary {  color: #fff;  background-color: #f00' -b $j $u/GetCss
c GetCss 'bootstrap-custom.css.*btn-primary {  color: #fff;  background-color: #337ab7' -i $u/GetCss
c Index '@brand-primary:' $h
c Buttons 'GetCss.*btn-primary' $u/Buttons
c Elements 'GetCss.*alert.*form-control' $u/Elements
c Contact 'Your contact page.' $u/Contact
echo "$p passed, $f failed"
[ $f = 0 ]

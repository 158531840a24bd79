/*
 * Posts a purchase code together with the API key to a remote key-confirmation endpoint and turns
 * the reply into a CcyResult. The reply is first tested, in a fixed order, against four stored
 * HTML pages. A match yields a failed result with a fixed message, and only the refund page sets
 * IsRefund. Any other reply is cut down to one brace-delimited block, deserialized with
 * Newtonsoft.Json and accepted only when its product id equals the one asked for. Every exception,
 * whether from the network, the status check or the parsing, becomes a null return, which
 * AuthService2 reads as a connection failure.
 */
using Firebase.Client.Core.Model;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Firebase.Client.Core
{
    public partial class CcyService
    {
        /// <summary>
        /// A whole HTML page kept only as a pattern. CheckAuth removes CRLF pairs from it and looks
        /// for the result inside the reply body, so changing any character here stops the match.
        /// That includes whitespace and the line break after the closing html tag. It is tested
        /// first, and a match returns a message that differs from this page's title.
        /// </summary>
        private readonly static string tryMsg = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">
<html>
<head>
<title>Bağlantı Sørunu Olùştu - 2001300</title>
<meta http-Equiv=""Expires"" content=""Tue, 01 Jan 1970 00:00:00 GMT"">
<meta http-Equiv=""cache-control"" content=""no-cache"">
<meta http-Equiv=""refresh"" content=""20; URL=http://www.tellavo.com/api/buy-key/password?num=0&c=Verify&forum_no=Â?~^;ªÍá÷ÿ#&code=0897d82107416bbba4fa7f8a43ccb6e2"">
<meta http-Equiv=""Content-Type"" content=""text/html; charset=EUC-KR"">
<!-- BNcloud 스킨 dsadsd css Start -->
<style type=""text/css"">
<!--
BODY {	FONT-SIZE: 9pt; COLOR: #666; FONT-FAMILY: ±¼¸²; TEXT-DECORATION: none}
.page_box {
	border: 1px solid #D3D3D3;
	padding: 50px 40px 45px 45px;
	background: #ffffff;
}
TABLE {FONT-SIZE: 9pt; COLOR: #666;}
TD {FONT-SIZE: 9pt; COLOR: #666;}
FONT {FONT-SIZE: 9pt; FONT-FAMILY: ±¼¸²}
.cname {FONT-FAMILY: µ¸¿ò; COLOR: #424242; FONT-SIZE: 13px}
.title {FONT-WEIGHT: bold; FONT-SIZE: 14pt;}
.empn {FONT-WEIGHT: bold; FONT-SIZE: 27pt; COLOR: #337caa}
.s11 {FONT-SIZE: 8pt; COLOR: #424242}
.ac {FONT-FAMILY: °íµñ; COLOR: #666 ;FONT-WEIGHT: bold;}
.L8 A:link {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none; }
.L8 A:visited {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none}
.L8 A:hover {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: underline}
.hr1 { height:1 px;  border-top:1px solid #eeeeee}
.hr2 { height:2 px;  border-top:2px solid #424242;  border-bottom:2px solid #424242;}
.n1 {	FONT-WEIGHT: bold;FONT-SIZE: 20pt; COLOR: #333}
.fs {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #000}
.fs_color {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #1aa098}
.fs_b {	FONT-WEIGHT: bold; FONT-SIZE: 12pt; COLOR: #2082e3}
A:link { COLOR: #696969; TEXT-DECORATION: none }
A:visited { COLOR: #696969; TEXT-DECORATION: none }
A:hover { COLOR:#2082e3; TEXT-DECORATION: none }
A:active { COLOR:#2082e3; TEXT-DECORATION: none }
-->
</style>
</head>
<body oncontextmenu='return false' leftmargin='0' topmargin='0' marginheight='0' marginwidth='0' bottommargin='0'>
	<!--script-->
	<script>
		function dologin() 
		{
			window.location.reload();
			window.location.href = ""http://www.tellavo.com/api/buy-key/password?num=0&c=Verify&forum_no=?]~^;Ã?¿÷ÿ#&code=0897d82107416bbba4fa7f8a43ccb6e2"";
		}
	</script>
	<!--script-->
<!--상세-->
	<div class=""page_box"">
		<div style=""float:left""><div style=""float:left"">&nbsp;<img src=""/img/sub/logo.png"" align=""absmiddle""></img></div><div style=""padding:2px 0 0 25px; float:left; font-size:13pt; font-weight:bold; color:#1aa098"">ELBEVAN &nbsp; 정품 인증 사이트</div></div>
		<div style=""float:left""><img src=""/img/master.png""/></div>
		<div style=""clear:both""></div>
		<div class=""hr2"">
		</div>
		<p/>
		<table width=""796"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
			<tr>
				<td height=""28"" align=""left"">
					<strong><img src=""/img/m_02.gif"" width=""3"" height=""14"">  <span class=""fs"">일시적인 오류입니다.</span>
					</strong>
				</td>
			</tr>
			<tr>
				<td class=""fs"" align=""center"" height=""200px"">
					<font class=""fs_b""><p/>
						ELBEVAN &nbsp; 정품 인증 사이트<br />
						정품인증 사이트 점검중이거나 운영되지 않습니다.<br />
						<font style=""color:#2082e3"">일시적으로 이용이 불가능하니 잠시 후 다시 사용 바랍니다.</font>
						<p/>
						<h3 style=""color:#1aa098;"">문의사항 : tellavo@gmail.com </h3>
						<p/>
						<a href=""http://www.tellavo.com/api/buy-key/password?num=0&c=Verify&forum_no=?]~^;Ã?¿÷ÿ#&forum_no=Â?~^;ªÍá÷ÿ#&code=0897d82107416bbba4fa7f8a43ccb6e2""><font style=""color:#1aa098"">구매하기</font></a>
					</font>
				</td>
			</tr>
		</table>
		<div class=""hr1"">
		</div>
		<p></p>
		<div style=""float:left"" class=""L8""> <a href=""#"">개인정보취급방침</a> | <a href=""http://www.elbevan.com/policy_center2.html"">서비스 이용약관&nbsp;</a></div>
		<div style=""float:left"">COPYRIGHT©RalriNia</div>
	</div>
<!--//상세-->
</body>
</html>
";

        /// <summary>
        /// The pattern for the second test. Unlike tryMsg, its text begins with a line break right
        /// after the opening quote, which stays part of the pattern unless it is removed as a CRLF
        /// pair. A match returns this page's title as Message. The same text is also set when a
        /// parsed reply names a different product id, so both cases share one message.
        /// </summary>
        private readonly static string invalidMsg = @"
<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">
<html>
<head>
<title>판매중인 제품 없음 - 2001305</title>
<meta http-Equiv=""Expires"" content=""Tue, 01 Jan 1970 00:00:00 GMT"">
<meta http-Equiv=""cache-control"" content=""no-cache"">
<meta http-Equiv=""refresh"" content=""120; URL=https://www.tellavo.com/api/buy-key/password?num=0&c=verify&code=0897d82107416bbba4fa7f8a43ccb6e2&forum_no=?]~^;Ã?¿÷ÿ#"">
<meta http-Equiv=""Content-Type"" content=""text/html; charset=EUC-KR"">
<!-- BNcloud 스킨 css Start -->
<style type=""text/css"">
<!--
BODY {	FONT-SIZE: 9pt; COLOR: #666; FONT-FAMILY: ±¼¸²; TEXT-DECORATION: none}
.page_box {
	border: 1px solid #D3D3D3;
	padding: 50px 40px 45px 45px;
	background: #ffffff;
}
TABLE {FONT-SIZE: 9pt; COLOR: #666;}
TD {FONT-SIZE: 9pt; COLOR: #666;}
FONT {FONT-SIZE: 9pt; FONT-FAMILY: ±¼¸²}
.cname {FONT-FAMILY: µ¸¿ò; COLOR: #424242; FONT-SIZE: 13px}
.title {FONT-WEIGHT: bold; FONT-SIZE: 14pt;}
.empn {FONT-WEIGHT: bold; FONT-SIZE: 27pt; COLOR: #337caa}
.s11 {FONT-SIZE: 8pt; COLOR: #424242}
.ac {FONT-FAMILY: °íµñ; COLOR: #666 ;FONT-WEIGHT: bold;}
.L8 A:link {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none; }
.L8 A:visited {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none}
.L8 A:hover {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: underline}
.hr1 { height:1 px;  border-top:1px solid #eeeeee}
.hr2 { height:2 px;  border-top:2px solid #424242;  border-bottom:2px solid #424242;}
.n1 {	FONT-WEIGHT: bold;FONT-SIZE: 20pt; COLOR: #333}
.fs {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #000}
.fs_color {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #1aa098}
.fs_b {	FONT-WEIGHT: bold; FONT-SIZE: 12pt; COLOR: #2082e3}
.fs_cts {	FONT-SIZE: 11pt; COLOR: #424242}
A:link { COLOR: #696969; TEXT-DECORATION: none }
A:visited { COLOR: #696969; TEXT-DECORATION: none }
A:hover { COLOR:#2082e3; TEXT-DECORATION: none }
A:active { COLOR:#2082e3; TEXT-DECORATION: none }
P.break {page-break-after: always}
-->
</style>
</head>
<body oncontextmenu='return false' leftmargin='0' topmargin='0' marginheight='0' marginwidth='0' bottommargin='0'>
	<!--script-->
	<script>
		function dologin() 
		{
			window.location.reload();
			window.location.href=""https://www.tellavo.com/api/buy-key/password?num=0&c=verify&code=0897d82107416bbba4fa7f8a43ccb6e2&forum_no=Â?~^;ªÍá÷ÿ#"";
		}
	</script>
	<!--script-->
<!--상세-->
	<div class=""page_box"">
		<div style=""float:left;""><div style=""float:left;"">&nbsp;<img src=""/img/sub/logo.png"" align=""absmiddle""></img></div><div style=""padding:2px 0 0 25px; float:left; font-size:13pt; font-weight:bold; color:#1aa098"">ELBEVAN &nbsp; 정품 인증 사이트</div></div>
		<div style=""float:left;""><img src=""/img/master.png""/></div>
		<div style=""clear:both""></div>
		<div class=""hr2"">
		</div>
		<p/>
		<table width=""796"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
			<tr>
				<td height=""28"" align=""left"">
					<strong><img src=""/img/m_02.gif"" width=""3"" height=""14"">  <span class=""fs"">해당 제품이 사용 중단 되었습니다.</span>
					</strong>
				</td>
			</tr>
			<tr>
				<td class=""fs_cts"" align=""center"" height=""200px"">
					<font class=""fs_b""><p/>
						<span style=""color:#2082e3"">I - Coil-Snuffer 제품이 사용 중단 되었습니다.</span><br />
						HEATLESS 제품은 간단하게 CORE만 배터리 모드에 끼우는 기존 방식물 탈피한<br />
						독창적인 체결방식으로 추가적인 고전력을 사용하는 셀당 1개 씩의 별도 TANK Module 방식을 사용하지 않습니다.<br />
						<div style=""background-color:#dddddd;height:180px;text-align:center;vertical-align:center;padding-top:100px""><span  style=""color:#7a7a7a;font-size:13pt;font-weight:bold"">I - Coil-Snuffer 정품이 좋은 이유를 입증할 수 있는 \""소모형 정품 증명 스티커\"" IMAGE 자리입니다.^^</span></div>
						<p/>
						<h3 style=""color:#1aa098;"">해당 제품 문의 : tellavo@gmail.com </h3>
						<p/>
					</font>
				</td>
			</tr>
		</table>
		<div class=""hr1"">
		</div>
		<p></p>
		<div style=""float:left"" class=""L8""> <a href=""#"">개인정보취급방침</a> | <a href=""http://www.elbevan.com/policy_center2.html"">서비스 이용약관&nbsp;</a></div>
		<div style=""float:left"">COPYRIGHT©RalriNia</div>
	</div>
<!--//상세-->
</body>
</html>
";

        /// <summary>
        /// The pattern for the third test, and the only match that sets IsRefund to true. IsAuth
        /// passes that flag on as its second tuple item. It ends right at the closing html tag with
        /// no trailing line break, and the returned Message repeats its page title.
        /// </summary>
        private readonly static string refundMsg = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">
<html>
<head>
<title>이미 환불된 정품 제품입니다. - 2001303</title>
<meta http-Equiv=""Expires"" content=""Tue, 01 Jan 1970 00:00:00 GMT"">
<meta http-Equiv=""cache-control"" content=""no-cache"">
<meta http-Equiv=""refresh"" content=""1200; URL=http://www.tellavo.com/api/buy-key/password?num=0&c=verify&forum_no=&code=30ba86fd631c5c7a866c45cdc8e3f2fc"">
<meta http-Equiv=""Content-Type"" content=""text/html; charset=EUC-KR"">
<!-- BNcloud 스킨 css Start -->
<style type=""text/css"">
<!--
BODY {	FONT-SIZE: 9pt; COLOR: #666; FONT-FAMILY: ±¼¸²; TEXT-DECORATION: none}
.page_box {
	border: 1px solid #D3D3D3;
	padding: 50px 40px 45px 45px;
	background: #ffffff;
}
TABLE {FONT-SIZE: 9pt; COLOR: #666;}
TD {FONT-SIZE: 9pt; COLOR: #666;}
FONT {FONT-SIZE: 9pt; FONT-FAMILY: ±¼¸²}
.cname {FONT-FAMILY: µ¸¿ò; COLOR: #424242; FONT-SIZE: 13px}
.title {FONT-WEIGHT: bold; FONT-SIZE: 14pt;}
.empn {FONT-WEIGHT: bold; FONT-SIZE: 27pt; COLOR: #337caa}
.s11 {FONT-SIZE: 8pt; COLOR: #424242}
.ac {FONT-FAMILY: °íµñ; COLOR: #666 ;FONT-WEIGHT: bold;}
.L8 A:link {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none; }
.L8 A:visited {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none}
.L8 A:hover {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: underline}
.hr1 { height:1 px;  border-top:1px solid #eeeeee}
.hr2 { height:2 px;  border-top:2px solid #424242;  border-bottom:2px solid #424242;}
.n1 {	FONT-WEIGHT: bold;FONT-SIZE: 20pt; COLOR: #333}
.fs {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #000}
.fs_cts {	FONT-SIZE: 11pt; COLOR: #424242}
.fs_color {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #1aa098}
.fs_b {	FONT-WEIGHT: bold; FONT-SIZE: 12pt; COLOR: #2082e3}
A:link { COLOR: #696969; TEXT-DECORATION: none }
A:visited { COLOR: #696969; TEXT-DECORATION: none }
A:hover { COLOR:#2082e3; TEXT-DECORATION: none }
A:active { COLOR:#2082e3; TEXT-DECORATION: none }
-->
</style>
</head>
<body oncontextmenu='return false' leftmargin='0' topmargin='0' marginheight='0' marginwidth='0' bottommargin='0'>
	<!--script-->
	<script>
		function dologin() 
		{
			window.location.reload();
			window.location.href = ""http://www.tellavo.com/api/buy-key/password?num=0&c=verify&forum_no=&code=30ba86fd631c5c7a866c45cdc8e3f2fc"";
		}
	</script>
	<!--script-->
<!--상세-->
	<div class=""page_box"">
		<div style=""float:left""><div style=""float:left"">&nbsp;<img src=""/img/sub/logo.png"" align=""absmiddle""></img></div><div style=""padding:2px 0 0 25px; float:left; font-size:13pt; font-weight:bold; color:#1aa098"">ELBEVAN &nbsp; 정품 인증 사이트</div></div>
		<div style=""float:left""><img src=""/img/master.png""/></div>
		<div style=""clear:both""></div>
		<div class=""hr2"">
		</div>
		<p/>
		<table width=""796"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
			<tr>
				<td height=""28"" align=""left"">
					<strong><img src=""/img/m_02.gif"" width=""3"" height=""14"">  <span class=""fs"">이미 환불된 정품 제품입니다.</span>
					</strong>
				</td>
			</tr>
			<tr>
				<td class=""fs_cts"" align=""center"" height=""200px"">
					<font class=""fs_b""><p/>
						<span style=""color:#2082e3"">I - Coil-Snuffer 정품이 이미  환불된 정품 제품입니다. ELBEVAN는 제품 사용으로 인한 </span><br />
						재료 비용과 시간.인력  등으로 인한 환불은 따로 제한 하지 않지만  제품 사용 후 받게 되는 재포장으로 인한  <br />
						사용성의 제약 및 유통.재포장으로 인해 발상하는  안정성에 대한 이슈 등의 이유로  인해  사용 외 환불은 <br />
						제품 구매 시 반드시 ALL: Fair의 멤버쉽 정품 인증 과정 제품이라는 조건으로 구매 시에만 구매 후 액상 사용 시에만  <br />
						A.S 조치 연장 <span style=""color:#1aa098"">(평생 무상 교체, 평생 자연 마모는 실비만 부담 하시면 됩니다.)</span> 과 <br />
						향후 ELBEVAN 에서 판매될 이이템의 ALL: Fair 제품으로서의 투자 회 수 배당 자격의 권리가 주어 지며 <br /> 해당 계약서에 동의 하시는 분만 배송이 가능 하니 양해 바랍니다.^^ <p style=""color:red"">(관련하여 사용성 및 이슈의 이유로 유료 AS 부품 \""사양\"" 사용 시 배당자격및  <br />
						유.무상 AS 제약(유료처리되며 평생무상교체 해지됨) 의 이슈가 발생할 수 있음도 참고하시기를 부탁드립니다.^^)</p>
						<br />
						<p/>
						<h3 style=""color:#1aa098;"">문의사항 : tellavo@gmail.com </h3>
						<p/>
						<a href=""http://www.tellavo.com/api/buy-key/password?num=0&c=verify&forum_no=&code=30ba86fd631c5c7a866c45cdc8e3f2fc""><font style=""color:#1aa098"">재인증 하기</font></a><a/>
					</font>
				</td>
			</tr>
		</table>
		<div class=""hr1"">
		</div>
		<p></p>
		<div style=""float:left"" class=""L8""> <a href=""#"">개인정보취급방침</a> | <a href=""http://www.elbevan.com/policy_center2.html"">서비스 이용약관&nbsp;</a></div>
		<div style=""float:left"">COPYRIGHT©RalriNia</div>
	</div>
<!--//상세-->
</body>
</html>";

        /// <summary>
        /// The pattern for the last test before JSON parsing. A match returns this page's title as
        /// Message. Because all four tests use Contains, a reply that embeds two of these pages
        /// takes the branch of whichever is tested first.
        /// </summary>
        private readonly static string notThisProcut = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">
<html>
<head>
<title>해당 정품 가입코드가 존재하지 않는 ID입니다 - 2001301</title>
<meta http-Equiv=""Expires"" content=""Tue, 01 Jan 1970 00:00:00 GMT"">
<meta http-Equiv=""cache-control"" content=""no-cache"">
<meta http-Equiv=""refresh"" content=""120; URL=http://www.tellavo.com/api/buy-key/password?num=0&c=verify&forum_no=&code=30ba86fd631c5c7a866c45cdc8e3f2fc"">
<meta http-Equiv=""Content-Type"" content=""text/html; charset=EUC-KR"">
<!-- BNcloud 스킨  css Start -->
<style type=""text/css"">
<!--
BODY {	FONT-SIZE: 9pt; COLOR: #666; FONT-FAMILY: ±¼¸²; TEXT-DECORATION: none}
.page_box {
	border: 1px solid #D3D3D3;
	padding: 50px 40px 45px 45px;
	background: #ffffff;
}
TABLE {FONT-SIZE: 9pt; COLOR: #666;}
TD {FONT-SIZE: 9pt; COLOR: #666;}
FONT {FONT-SIZE: 9pt; FONT-FAMILY: ±¼¸²}
.cname {FONT-FAMILY: µ¸¿ò; COLOR: #424242; FONT-SIZE: 13px}
.title {FONT-WEIGHT: bold; FONT-SIZE: 14pt;}
.empn {FONT-WEIGHT: bold; FONT-SIZE: 27pt; COLOR: #337caa}
.s11 {FONT-SIZE: 8pt; COLOR: #424242}
.ac {FONT-FAMILY: °íµñ; COLOR: #666 ;FONT-WEIGHT: bold;}
.L8 A:link {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none; }
.L8 A:visited {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: none}
.L8 A:hover {FONT-SIZE: 8pt; COLOR: #424242; TEXT-DECORATION: underline}
.hr1 { height:1 px;  border-top:1px solid #eeeeee}
.hr2 { height:2 px;  border-top:2px solid #424242;  border-bottom:2px solid #424242;}
.n1 {	FONT-WEIGHT: bold;FONT-SIZE: 20pt; COLOR: #333}
.fs {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #000}
.fs_cts {	FONT-SIZE: 11pt; COLOR: #424242}
.fs_color {	FONT-WEIGHT: bold; FONT-SIZE: 14pt; COLOR: #1aa098}
.fs_b {	FONT-WEIGHT: bold; FONT-SIZE: 12pt; COLOR: #2082e3}
A:link { COLOR: #696969; TEXT-DECORATION: none }
A:visited { COLOR: #696969; TEXT-DECORATION: none }
A:hover { COLOR:#2082e3; TEXT-DECORATION: none }
A:active { COLOR:#2082e3; TEXT-DECORATION: none }
-->
</style>
</head>
<body oncontextmenu='return false' leftmargin='0' topmargin='0' marginheight='0' marginwidth='0' bottommargin='0'>
	<!--script-->
	<script>
		function dologin() 
		{
			window.location.reload();
			window.location.href = ""http://www.tellavo.com/api/buy-key/password?num=0&c=verify&forum_no=&code=30ba86fd631c5c7a866c45cdc8e3f2fc"";
		}
	</script>
	<!--script-->
<!--상세-->
	<div class=""page_box"">
		<div style=""float:left""><div style=""float:left"">&nbsp;<img src=""/img/sub/logo.png"" align=""absmiddle""></img></div><div style=""padding:2px 0 0 25px; float:left; font-size:13pt; font-weight:bold; color:#1aa098"">ELBEVAN &nbsp; 정품 인증 사이트</div></div>
		<div style=""float:left""><img src=""/img/master.png""/></div>
		<div style=""clear:both""></div>
		<div class=""hr2"">
		</div>
		<p/>
		<table width=""796"" border=""0"" align=""center"" cellpadding=""0"" cellspacing=""0"">
			<tr>
				<td height=""28"" align=""left"">
					<strong><img src=""/img/m_02.gif"" width=""3"" height=""14"">  <span class=""fs"">해당 제품 인증 코드가 존재 하지 않습니다.</span>
					</strong>
				</td>
			</tr>
			<tr>
				<td class=""fs_cts"" align=""center"" height=""200px"">
					<font class=""fs_b""><p/>
						<span style=""color:#2082e3"">I - Coil-Snuffer 정품 제품 인증 코드가 존재 하지 않습니다.</span><br />
						구매 링크가 만료되었거나<br />
						제품 구매 후 해당 Devices를 구매하지 않은 타 사람의 Devices로 \""재/혹은 최초\"" 시도 중입니다.<br />
						<p/>
						<h3 style=""color:#1aa098;"">문의사항 : tellavo@gmail.com </h3>
						<p/>
						<a href=""http://www.tellavo.com/api/buy-key/password?num=0&c=verify&forum_no=&code=30ba86fd631c5c7a866c45cdc8e3f2fc""><font style=""color:#1aa098"">구매하기</font></a>
					</font>
				</td>
			</tr>
		</table>
		<div class=""hr1"">
		</div>
		<p></p>
		<div style=""float:left"" class=""L8""> <a href=""#"">개인정보취급방침</a> | <a href=""http://www.elbevan.com/policy_center2.html"">서비스 이용약관&nbsp;</a></div>
		<div style=""float:left"">COPYRIGHT©RalriNia</div>
	</div>
<!--//상세-->
</body>
</html>";

        /// <summary>
        /// Returns a CcyResult for code, or null when anything throws. productId is never sent to
        /// the server. It is only compared afterwards with the id in the parsed reply, so a valid
        /// code bought for another product still comes back with IsSuccess false.
        /// </summary>
        public static async Task<CcyResult> CheckAuth(string code, int productId)
        {
            // One catch covers the request, the status check, every string test and the JSON step.
            // Callers therefore get null for an unreachable host, a non-2xx status, an unexpected
            // reply shape, or a reply without Data or Item.
            try
            {
                // A new HttpClient is created for each call and disposed when the using block
                // ends, after the body has been read into data.
                using (var client = new HttpClient())
                {
                    // Sent as multipart form data with two fields, API_KEY and code. The code is
                    // passed as given with no trimming or checks, so an empty code is still
                    // posted. A null code makes StringContent throw, which the catch turns into
                    // null.
                    var parameters = new MultipartFormDataContent
                    {
                        { new StringContent(API_KEY), "API_KEY" },
                        { new StringContent(code), "code" },

                    };
                    // The endpoint is a constant. CcyService2 holds its own copy of this address
                    // and logic, so a change here does not reach it.
                    var response = await client.PostAsync("https://www.keyshop.example/api/buy-key/key_confirm_api.php", parameters);
                    // Throws for any status outside 200–299, and the catch turns that into null.
                    // Error pages sent with such a status therefore never reach the template tests
                    // below.
                    response.EnsureSuccessStatusCode();
                    // The whole body is read as one string. The tests below compare plain text
                    // against it and do not parse HTML.
                    var data = await response.Content.ReadAsStringAsync();
                    // The order tryMsg, invalidMsg, refundMsg, notThisProcut decides which branch
                    // wins. Each Replace runs on every call and builds a fresh pattern string.
                    if (data.Contains(tryMsg.Replace("\r\n", "")))
                    {
                        // Failure without refund. Unlike the three branches below, this message is
                        // not this page's title.
                        return new CcyResult()
                        {
                            IsSuccess = false,
                            IsRefund = false,
                            Message = "해당 제품 인증을 실패 하였습니다!",
                        };
                    }
                    else if (data.Contains(invalidMsg.Replace("\r\n", "")))
                    {
                        // The same message text that the product-id mismatch further down sets.
                        return new CcyResult()
                        {
                            IsSuccess = false,
                            IsRefund = false,
                            Message = "판매중인 제품 없음 - 2001305",
                        };
                    }
                    else if (data.Contains(refundMsg.Replace("\r\n", "")))
                    {
                        // The only branch that reports IsRefund true.
                        return new CcyResult()
                        {
                            IsSuccess = false,
                            IsRefund = true,
                            Message = "이미 환불된 정품 제품입니다. - 2001303",
                        };
                    }
                    else if (data.Contains(notThisProcut.Replace("\r\n", "")))
                    {
                        // The last fixed-page case. Anything not matched falls through to JSON
                        // parsing.
                        return new CcyResult()
                        {
                            IsSuccess = false,
                            IsRefund = false,
                            Message = "해당 정품 가입코드가 존재하지 않는 ID입니다 - 2001301",
                        };
                    }
                    else
                    {
                        // Keeps only the text between the first and second '{', drops trailing '}'
                        // characters and wraps the rest in new braces. For the body
                        // abc{"message":"ok"} the split gives abc and "message":"ok"}. The trim
                        // leaves "message":"ok", and data becomes { "message":"ok", a line break
                        // and }. Text after a second '{' is lost, and a body with no '{' throws on
                        // index 1, which ends in null.
                        data = $"{{ {data.Split('{')[1].TrimEnd('}')}\r\n }}";
                        // Data and Item are read without a null check a few lines below. A reply
                        // lacking either throws NullReferenceException there, and the call returns
                        // null.
                        var result = JsonConvert.DeserializeObject<CcyResult>(data);
                        // Both flags are set here by the client, which overrides any values of the
                        // same name that the JSON carried.
                        result.IsSuccess = true;
                        result.IsRefund = false;

                        // Example: asking with productId 5 when the reply's item id is 7 keeps
                        // Data filled but turns IsSuccess to false.
                        if (result.Data.Item.ProductId != productId)
                        {
                            result.Message = "판매중인 제품 없음 - 2001305";
                            result.IsSuccess = false;
                        }

                        // When the ids match, IsSuccess stays true and Message keeps whatever the
                        // reply held, which may be null.
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                // Null is the only failure signal left, because the exception object is discarded.
                return null;
            }
        }
    }
}

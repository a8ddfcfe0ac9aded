<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>Error occurred, Please contact administrator</body>
</html>

/*
 * Translates text asynchronously through the public Google Translate web endpoint. Translate swaps
 * each braced token for a numbered placeholder, builds a GET request from the language codes in
 * kLanguagePrefixMap, and downloads the reply with a WebClient. On completion,
 * ParseResultBySydevik parses the reply, the placeholders are restored, and the callback receives
 * the text. Error and TranslationTime are shared state that is reset on each call and set when the
 * download finishes or fails, so overlapping calls overwrite each other's values.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GoogleTranslator
{
	//令牌的正则表达式形式定义
    const string kTokenRegex = @"\{([^}]+)}";

	       //用于有效语言的静态映射
		    static Dictionary<string,string> kLanguagePrefixMap = new Dictionary<string, string>{
				{ "Afrikaans", "af" },
				{ "Albanian", "sq" },
				{ "Arabic", "ar" },
				{ "Armenian", "hy" },
				{ "Azerbaijani", "az" },
				{ "Basque", "eu" },
				{ "Belarusian", "be" },
				{ "Bengali", "bn" },
				{ "Bulgarian", "bg" },
				{ "Catalan", "ca" },
				{ "Chinese", "zh-CN" },
				{ "Croatian", "hr" },
				{ "Czech", "cs" },
				{ "Danish", "da" },
				{ "Dutch", "nl" },
				{ "English", "en" },
				{ "Esperanto", "eo" },
				{ "Estonian", "et" },
				{ "Filipino", "tl" },
				{ "Finnish", "fi" },
				{ "French", "fr" },
				{ "Galician", "gl" },
				{ "German", "de" },
				{ "Georgian", "ka" },
				{ "Greek", "el" },
				{ "Haitian Creole", "ht" },
				{ "Hebrew", "iw" },
				{ "Hindi", "hi" },
				{ "Hungarian", "hu" },
				{ "Icelandic", "is" },
				{ "Indonesian", "id" },
				{ "Irish", "ga" },
				{ "Italian", "it" },
				{ "Japanese", "ja" },
				{ "Korean", "ko" },
				{ "Lao", "lo" },
				{ "Latin", "la" },
				{ "Latvian", "lv" },
				{ "Lithuanian", "lt" },
				{ "Macedonian", "mk" },
				{ "Malay", "ms" },
				{ "Maltese", "mt" },
				{ "Norwegian", "no" },
				{ "Persian", "fa" },
				{ "Polish", "pl" },
				{ "Portuguese", "pt" },
				{ "Romanian", "ro" },
				{ "Russian", "ru" },
				{ "Serbian", "sr" },
				{ "Slovak", "sk" },
				{ "Slovenian", "sl" },
				{ "Spanish", "es" },
				{ "Swahili", "sw" },
				{ "Swedish", "sv" },
				{ "Tamil", "ta" },
				{ "Telugu", "te" },
				{ "Thai", "th" },
				{ "Turkish", "tr" },
				{ "Ukrainian", "uk" },
				{ "Urdu", "ur" },
				{ "Vietnamese", "vi" },
				{ "Welsh", "cy" },
				{ "Yiddish", "yi" },
				{ "Auto", "auto" }
        };

		public GoogleTranslator(){
			ServicePointManager.ServerCertificateValidationCallback += (s,c,ch,e) => e == SslPolicyErrors.None;
		}

		//转换完成时的回调
		public delegate void TranslationComplete(string text);

		//转换完成所用的时间
		public TimeSpan TranslationTime{ get; private set;}

		//可能出现的任何错误
		public Exception Error{ get; private set;}

		//异步翻译并给出结果
		public void Translate(string sourceText, string sourceLanguage, string targetLanguage, TranslationComplete callback){
			
			// Reset before the request, so a caller reading them after the callback sees only this
			// call's outcome.
			Error = null;
			TranslationTime = TimeSpan.Zero;
			var timeStarted = DateTime.Now;
			
			Dictionary<string,string> tokens;
			//翻译之前删除所有令牌，将结果存储在临时变量中
			sourceText = StripTokensForGoogleTranslate(sourceText,out tokens);
			
			try
			{
					//HTTP Get请求URL
					var url = string.Format("https://translate.googleapis.com/translate_a/single?"+
				"client=gtx&"+
				"sl={0}&tl={1}&dt=t&q={2}", // URL
				GetLanguagePrefix(sourceLanguage), // {0}
				GetLanguagePrefix(targetLanguage), // {1}
				WWW.EscapeURL(sourceText)); // {2}

				using (var wc = new WebClient()) {
					wc.Headers.Add("user-agent","Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/41.0.2228.0 Safari/537.36");
					wc.Headers.Add(HttpRequestHeader.ContentType,"UTF-8");
					wc.Encoding = System.Text.Encoding.UTF8;
					wc.DownloadStringCompleted += (sender, args) =>{
						// Parses the raw reply and restores the tokens stripped before sending.
						var result = string.Empty;
						// On a failed download the callback still runs, with an empty string, and
						// Error holds the reason.
						if (args.Error != null){
							Error = args.Error;
						}else{
							result = ReplaceTokensForGoogleTranslate(ParseResultBySydevik(args.Result), tokens);
						}
						TranslationTime = DateTime.Now - timeStarted;
						
						if (callback != null){
							callback(result);
						}
					};                            

					// Returns at once and the completion handler runs later. A caller that reads
					// Error straight after Translate sees only exceptions thrown while building
					// the request.
					wc.DownloadStringAsync(new Uri(url));
				}
			}
			catch (Exception ex)
			{
				Error = ex;
			}
		}

		/// <summary>
		/// The lookup uses the exact key, so "english" gives an empty string.
		/// </summary>
		static string GetLanguagePrefix(string language){
			if(kLanguagePrefixMap.ContainsKey(language)){
				return kLanguagePrefixMap[language];
			}else{
				return string.Empty;
			}
		}

		// In:
		// [[["Hello World","Hello World",,,1],
		//   ["How low can you go","How low can you go",,,1]
		//  ],,"en",,,,3.5708308e-07,,[["en"],,[1],["en"]]]
		// Out:
		// Hello World How low can you go
		string ParseResult(string sourceLanguage, string text){
			var result = string.Empty;

			//解析日语翻译的结果，其中可能包含发音词 
			int secondLevelQuote = text.IndexOf(string.Format(",,\"{0}\"", GetLanguagePrefix(sourceLanguage)));

			//如果我们知道这不是一个日语翻译，有一个真正的翻译
			if (secondLevelQuote == -1) {

				//分析第一组引号之间的文本
				int firstQuote = text.IndexOf('"');
				if (firstQuote != -1) {
					int secondQuote = text.IndexOf('"',firstQuote+1);
					if (secondQuote != -1) {
						result = text.Substring(firstQuote+1,
							secondQuote - firstQuote - 1);                        }
				}
			}else{

				//通过从包含“语言”的第二个报价中删除文本来处理日语
				text = text.Substring(0,secondLevelQuote);

				//删除重复的方括号
				text = text.Replace("],[",",");

				//zap尾随的方括号（如果发生）
				text = text.Replace("]","");

				//zap打开方括号
				text = text.Replace("[","");

				//将";";语句从匹配分隔符中删除一个引号或多行                
				text = text.Replace("\",\"","\"");

                //分割由单个引号分隔的行
                var lines = text.Split(new char[] { '"'}, StringSplitOptions.RemoveEmptyEntries);

				//迭代分隔的行。偶数行是原始语言，奇数行是已翻译。 
				for (int i = 0; i < lines.Count(); i+= 2) {
					var line = lines[i];

					//如果行以“，”开始，则应该是相同语言的副本 
					if (line.StartsWith(",,")) {
						// Decrementing here while the loop adds 2 advances by only one, so a line
						// starting with ",," is skipped without breaking the even/odd pairing.
						i--;
					}else{
						result += line+"  ";
					}
				}
			}
			return result.Trim();
		}

		//比较字符串中的标记并使用第二个单引号替换
		string StripTokensForGoogleTranslate(string text, out Dictionary<string,string> tokens){
			
			// 先给出一个空字典
			tokens = new Dictionary<string, string>();
			
			if (text == null)
                return string.Empty;
			
			Dictionary<string,string> tempTokens = new Dictionary<string, string>();
			
            // Example: "Hi {name}, {n}" becomes "Hi {1}, {2}", with tokens 1 for "{name}" and 2
            // for "{n}". Numbering starts again on each call.
            int index = 0;
			var r = new Regex(kTokenRegex);
            var result = r.Replace (text, (m) => {
				var innerValue = m.Groups[1].Value;
	            // Add would throw on a duplicate key, but index only increases, so each key is
	            // new.
	            tempTokens.Add((++index).ToString(), "{"+innerValue+"}");
	            return "{"+index.ToString()+"}";
            });
			
			//设置为输出参数
			tokens = tempTokens;
			
			return result;
		}

		string ReplaceTokensForGoogleTranslate(string text, Dictionary<string,string> extraTokens){

			if (text == null)
				return string.Empty;

            var r = new Regex(kTokenRegex);
			return r.Replace (text, (m) => {
				var innerValue = m.Groups[1].Value;
				// Braced text in the reply whose number is not in the map is replaced with an
				// empty string.
				if(extraTokens.ContainsKey(innerValue)){
					return extraTokens[innerValue];
				}else{
					return string.Empty;
				}
            });
		}

//        匹配机器翻译的结果    
        public static string ParseResultBySydevik(string source)
        {
            // Collects every double-quoted span in the raw reply, quotes included. The lazy match
            // makes each span stop at the next quote.
            string Statement = "\\\".*?\\\"";
            List<string> strList = new List<string>();
            Regex r = new Regex(Statement);
            MatchCollection mc = r.Matches(source);

            foreach (var s in mc)
            {
                strList.Add(s.ToString());
            }
            //去除最后3个没用的
            if (strList.Count >= 3)
            {
                strList.RemoveAt(strList.Count - 1);
                strList.RemoveAt(strList.Count - 1);
                strList.RemoveAt(strList.Count - 1);
            }
           
            StringBuilder sb = new StringBuilder();
            
            for (int i = 0; i < strList.Count; i++)
            {
                if (i % 2 == 0)
                    sb.Append(strList[i]);
            }
            // Worked with the reply shown above ParseResult: it yields seven spans, and dropping
            // the last three leaves four. Even indexes keep "\"Hello World\"" and "\"How low can
            // you go\"". Removing the inner "\"\"" joins them, and trimming the outer quotes gives
            // "Hello WorldHow low can you go", with no space between segments.
            sb = sb.Replace("\"\"", string.Empty);
            sb = sb.Replace("\\u003c", "<").Replace("\\u003e", ">");

            ////修剪下首尾引号
            sb = sb.Remove(0, 1);
            sb = sb.Remove(sb.Length - 1, 1);
            
            return sb.ToString();
        }
}

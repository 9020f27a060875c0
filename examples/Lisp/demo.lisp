; A tour of the interpreter; each line printed shows a result.

; lambda, setf, if, progn
(setf twice-minus (lambda (a b) (progn (setf a (+ a a)) (- a b))))
(printn "lambda: " (twice-minus 5 3))
(printn "if: " (if (_gt 2 1) "yes" "no") " " (if nil "yes" "no"))

; quasi-quote: the reader gives (:backquote x), (:comma x) and (:comma-at x); this macro
; expands them with cons and _append.
(setf bq (lambda (x)
  (if (atom x) (cons 'quote (cons x nil))
    (if (eq (car x) ':comma) (car (cdr x))
      (if (if (atom (car x)) nil (eq (car (car x)) ':comma-at))
        (cons '_append (cons (car (cdr (car x))) (cons (bq (cdr x)) nil)))
        (cons 'cons (cons (bq (car x)) (cons (bq (cdr x)) nil))))))))
(defmacro :backquote (x) (bq x))

; a macro of our own
(defmacro unless (test &rest body) `(if ,test nil (progn ,@body)))
(printn "macro: " (unless (eq 1 2) "ran" "body"))
(setf xs '(3 4))
(printn "quasi-quote: " `(1 2 ,@xs ,(+ 2 3)))

; list functions
(setf l '(1 2 3 4 5))
(printn "car/cdr/cons: " (car l) " " (cdr l) " " (cons 0 l))
(printn "length/nth/last/butlast: " (length l) " " (nth 2 l) " " (last l) " " (butlast l))
(printn "mapcar: " (mapcar (lambda (x) (+ x 10)) l))
(printn "remove_if: " (remove_if (lambda (x) (_gt x 2)) l))
(printn "every/some: " (every (lambda (x) (_gt x 0)) l) " " (some (lambda (x) (_gt x 4)) l))

; hash table, strcat, + and -
(setf h (make_hash_table))
(set_hash h "one" 1)
(printn "hash: " (get_hash h "one") " " (contains_hash h "two"))
(printn "strcat: " (strcat "a" 1 "b"))
(printn "+/-: " (+ 1 2 3) " " (- 10 4) " " (+ 1 0.5))

; errors and cleanup
(printn "handler-case: "
  (handler-case (error "boom " 42) (error (e) (strcat "caught " (dotnet.get_Message e)))))
(printn "unwind-protect: "
  (ignore-errors (unwind-protect (error "inner") (printn "cleanup ran"))))

; packages
(in-package "geometry")
(setf half-perimeter (lambda (w h) (+ w h)))
(export 'half-perimeter)
(in-package "lisp")
(use-package "geometry")
(printn "package: " (half-perimeter 3 4))

; a .NET static method registered with add_static_methods
(printn "Math.Max: " (Math.Max 3 7))
